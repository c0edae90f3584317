using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// UIElement for displaying owner header text.
    /// </summary>
    public class OwnerHeaderUIElement : GroupColumnHeaderUIElementBase
    {
        #region Private Vars

        private Owner       owner           = null;
        private DateTime    date;
        private GroupColumnHeaderUIElementAccessibleObjectBase accessibleInstance;

        #endregion Private Vars
        #region Constructor

        /// <summary>
        /// Initializes a new OwnerHeaderUIElement
        /// </summary>
        /// <param name="parent">UIElement that is the parent of this UIElement</param>
        public OwnerHeaderUIElement( UIElement parent, Owner owner, bool isGroupHeader,
            bool isFirstVisibleHeader, bool isLastVisibleHeader, DateTime date )
            : base( parent, isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader )
        {
            this.owner = owner;
            // The owner is also stored as the primary context, so GetContext(typeof(Owner)) on
            // this element or its children resolves to it, as IsReadOnly in the accessible object
            // below depends on.
            base.PrimaryContext = owner;
            this.date = date;
        }

        #endregion Constructor

        #region SelectableItem

        /// <summary>
        /// Gets the <see cref="DayHeader"/> or System Owner associated with this item.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b>
        /// Although this class supports both the <tt>ISelectableItem</tt> 
        /// and <tt>IUIElementCreationFilter</tt>  interfaces which allow 
        /// an alternative item to be substituted, that is not supported
        /// by the UltraDayView. The item returned from the 'SelectableItem'
        /// property must be a <see cref="DayHeader"/> or System.Object 
        /// derived <see cref="Owner"/> instance.
        /// </para>
        /// </remarks>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                // Outside a group header, the selectable item is the DayHeader for this element's
                // date, taken from the view's visible days. Group headers, or an element with no
                // day view, fall back to the base item.
                UltraDayView dayView = this.DayView;
                if (dayView != null && !this.IsGroupHeader )
                {
                    return dayView.VisibleDays[ this.date ];
                }

                return base.SelectableItem;
            }
        }
        #endregion  // SelectableItem

        #region InitAppearance


        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance">Appearance that need to be initialized.</param>
        /// <param name="requestedProps">Requested properties that need to be resolved. This input has to be used to optimize appearance resolution. Only the properties requested shall be resolved. The other ones that are not requested should be left as they are (or unchanged). This flags will remove themselves from the flag once each property was resolved. If for some reason not all of the values could be obtained from a control, the remaining flags will be passed to other objects to resolve.</param>
        /// <remarks>
        ///	<p class="body">When overridden in the derived class, this method will initialize the appearance and optimize resolution by using the requestedProps parameter, which lists all of the requested properties.  Only the requested properties should be set, which improves performance.</p>
        /// <p class="body">On return from this method, the requestedProps parameter should contain a list of the properties which weren't resolved.</p>
        /// <p class="body">Derived class should set relevant flags on handled properties.</p>
        /// <p class="body">Note that implementation of this method should handle a case when appearance is uninitialized.</p>
        /// </remarks>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraDayView dayView = this.DayView;
            // Owner-specific appearance is resolved first, so the base only fills the properties
            // still left in requestedProps.
            dayView.ResolveOwnerHeaderAppearance( this.owner, ref appearance, ref requestedProps );

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        #endregion InitAppearance

        #region OnMouseDown

        /// <summary>
        /// Handles mouse down events.
        /// </summary>
        /// <param name="e">EventArgs</param>
        /// <param name="adjustableArea">Flag that is true if mouse down occured over an adjustable area.</param>
        /// <param name="captureMouseForElement">If the UIElement wants to capture all mouse events, it sets this to this instance, else leaves it as null.</param>
        /// <returns>True if the MouseDown event was handled.</returns>
        protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            // The base handler runs before the owner is made active, and its result is returned
            // unchanged, so activating the owner never changes whether the event counts as
            // handled.
            bool retVal = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
            this.DayView.ActiveOwner = this.owner;
            return retVal;
        }

        #endregion OnMouseDown      

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDayView dayView = this.DayView;
            Rectangle rect       = this.RectInsideBorders;
            int buttonWidth      = 0;

            // Get a ref to the child elements.
            UIElementsCollection oldElements = base.ChildElements;

            // Clear the existing child elements so they can be reused
            this.childElementsCollection     = null;

            // Scroll buttons go only on the outermost headers of a group, and only when owners are
            // grouped by date within owner, the view needs them and it is not printing.
            if ( this.IsFirstVisibleHeader || this.IsLastVisibleHeader )
            {
                GroupUIElement groupUIElement = this.GetAncestor( typeof( Infragistics.Win.UltraWinSchedule.DayView.GroupUIElement ) ) as GroupUIElement;

                if ( groupUIElement != null )
                {
                    if ( dayView.GroupingStyle == DayViewGroupingStyle.DateWithinOwner &&
                        dayView.NeedGroupScrollButtons && !dayView.IsPrint )
                    {
                        int scrollButtonWidth = 0;
                    
                        // Add the scroll buttons.
                        if ( this.IsFirstVisibleHeader )
                            scrollButtonWidth = GroupScrollButtonUIElement.AddScrollButton( this, oldElements, rect, true );

                        if ( this.IsLastVisibleHeader )
                            scrollButtonWidth = Math.Max( scrollButtonWidth, GroupScrollButtonUIElement.AddScrollButton( this, oldElements, rect, false ) );

                        rect.Inflate( -scrollButtonWidth, 0 );
                    }
                }               
            }

            // Get the appearance of the object to determine if it has an image
            AppearanceData appData = new AppearanceData();
            // The image, alignment and font properties are resolved up front, so the image and
            // text can be measured before anything is placed.
            AppearancePropFlags flags = (AppearancePropFlags)65012216L;

                        
            this.InitAppearance( ref appData, ref flags );

            bool hasImage = appData.Image != null && appData.Image is System.Drawing.Image;
            System.Drawing.Image image = appData.Image as System.Drawing.Image;

            int imageWidth  = rect.Width;
            // One pixel is kept clear at the bottom, and the image height is then limited to the
            // image's own height.
            int imageHeight = rect.Height - 1;
                    
            if ( hasImage ) 
            {
                imageWidth  -= image.Width + 4;
                imageHeight = Math.Min( imageHeight, image.Height );
            }

            // Create the text element
            TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );
        
            if ( textElement == null )  
            {
                textElement = new TextUIElement( this, owner.NameResolved );
            }
            else
            {
                textElement.TextHAlign   = HAlign.Default;
                textElement.TextVAlign   = VAlign.Default;
                textElement.Text         = owner.NameResolved;
            }

            Rectangle contentRect  = rect;
            Rectangle textRect     = contentRect;

            // Check if the element has an image
            if ( hasImage && ( appData.ImageHAlign == Infragistics.Win.HAlign.Left || appData.ImageHAlign == Infragistics.Win.HAlign.Right ) )
            {
                ImageUIElement imgElement = new ImageUIElement( this, image );
                        
                Rectangle newImageRect = contentRect;

                if ( appData.ImageHAlign == Infragistics.Win.HAlign.Left )
                {
                    newImageRect.X += 2;
                    newImageRect.Width = image.Width;
                    newImageRect.Height = imageHeight;

                    textRect.X += newImageRect.Width + 2;
                    textRect.Width -= newImageRect.Width + 2;
                }
                else
                {
                    newImageRect.X = newImageRect.Right - image.Width - 2;
                    newImageRect.Width = image.Width;
                    newImageRect.Height = imageHeight;
                    // The right-aligned image is pulled in a further 2 pixels in flat mode, or 4
                    // otherwise. The same gap is used for right-aligned text.
                    buttonWidth = dayView.UseFlatModeResolved ? 2 : 4;
                    newImageRect.X -= buttonWidth;

                    textRect.Width -= newImageRect.Width + 2;
                }

                // Adjust the image rect based on the image V-Align.
                if ( newImageRect.Height < contentRect.Height )
                {
                    switch ( appData.ImageVAlign )
                    {
                        case Infragistics.Win.VAlign.Top:       newImageRect.Y += 2;   break;
                        case Infragistics.Win.VAlign.Default:
                        case Infragistics.Win.VAlign.Middle:    newImageRect.Y += ( contentRect.Height - newImageRect.Height ) / 2; break;
                        case Infragistics.Win.VAlign.Bottom:    newImageRect.Y = contentRect.Bottom - newImageRect.Height - 3;   break;
                    }
                }

                imgElement.Rect = newImageRect;
                this.ChildElements.Add( imgElement );
            }

            Size textSize = Size.Empty;
            {
                string text = this.owner.NameResolved;
                
                #region Use Method
                // The measured width lets short text be centred or right-aligned within the space
                // left after any side image.
                textSize = dayView.MeasureString( appData, null, text ); 
                #endregion // Use Method
            }

            // An image that is not on the left or right side is drawn beside the text.
            int textWidth = textSize.Width;
            if ( hasImage && ( appData.ImageHAlign == Infragistics.Win.HAlign.Center || appData.ImageHAlign == Infragistics.Win.HAlign.Default ) )
                textWidth += image.Width + 4;

            // Check if the width of the text fits. If it does, position the text
            if ( appData.TextHAlign != Infragistics.Win.HAlign.Left && textWidth < textRect.Width )
            {
                if ( appData.TextHAlign == Infragistics.Win.HAlign.Right )
                {
                    textRect.X = textRect.Right - textWidth;
                    buttonWidth = dayView.UseFlatModeResolved ? 2 : 4;
                    textRect.X -= buttonWidth;
                }
                else
                {
                    textRect.X += ( textRect.Width - textWidth ) / 2;
                }
                textRect.Width = textWidth;
            }

            // Check if the element has an image and if so check if it needs to be drawn
            if ( hasImage && ( appData.ImageHAlign == Infragistics.Win.HAlign.Center || appData.ImageHAlign == Infragistics.Win.HAlign.Default ) )
            {
                ImageUIElement imgElement = new ImageUIElement( this, image );
                        
                // The centred image sits at the start of the narrowed text rectangle, and the text
                // is then pushed right by the image width plus 4. For example, 60 pixels of text
                // beside a 16 pixel image gives a 16 + 4 + 60 = 80 pixel block.
                Rectangle newImageRect = textRect;
                newImageRect.X += 2;
                newImageRect.Width = image.Width;
                newImageRect.Height = imageHeight;

                // Adjust the image rect based on the image V-Align.
                if ( newImageRect.Height + 2 < textRect.Height )
                {
                    switch ( appData.ImageVAlign )
                    {
                        case Infragistics.Win.VAlign.Top:       newImageRect.Y += 2;   break;
                        case Infragistics.Win.VAlign.Default:
                        case Infragistics.Win.VAlign.Middle:    newImageRect.Y += ( textRect.Height - newImageRect.Height ) / 2; break;
                        case Infragistics.Win.VAlign.Bottom:    newImageRect.Y = textRect.Bottom - newImageRect.Height - 3;      break;
                    }
                }

                imgElement.Rect = newImageRect;
                this.ChildElements.Add( imgElement );

                textRect.X += newImageRect.Width + 4;
                textRect.Width -= newImageRect.Width + 4;
            }

            textElement.Rect = textRect;

            this.ChildElements.Add( textElement );
        }

        #endregion PositionChildElements

        #region Initialize

        internal void Initialize(Owner owner, bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader, DateTime date)
        {
            // The cached accessible object is dropped when the element is reused, so it is rebuilt
            // with the new owner's name.
            this.accessibleInstance = null;
            this.Initialize(isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader);

            this.owner = owner;
            base.PrimaryContext = owner;
            this.date = date;
        }

        #endregion  // Initialize

        #region Properties

        #region Public Properties

        #region Owner

        /// <summary>
        /// Returns the owner for this header element.
        /// </summary>
        public Owner Owner
        {
            get
            {
                return this.owner;
            }
        }
        #endregion Owner

        #region UIRole

        /// <summary>
        /// Returns an AppStyling role object that can be used to get AppStyling properties for this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraDayView dayView = this.Control as UltraDayView;
                if (dayView != null)
                {
                    // Don't cast the ComponentRole, cast the UltraScheduleControlBase
                    UltraDayViewRole ultraDayViewRole = dayView.ComponentRole as UltraDayViewRole;
                    return ultraDayViewRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader);
                }

                return null;
            }
        }
        #endregion // UIRole

        #region AccessibilityInstance

        /// <summary>
        /// Returns the accessible object representing this owner header.
        /// </summary>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                // The accessible object is created lazily and cached. Its value is the owner's
                // name, or empty when there is no owner, and its description puts the localized
                // header label before that name.
                if (this.accessibleInstance == null)
                {
                    AccessibleRole role = Infragistics.Win.UltraWinSchedule.UltraDayView.DayViewAccessibleObject.AccessibleRole_GroupColumnHeaderUIElementBase;
                    Owner owner = this.owner;
                    string name = owner != null ? owner.NameResolved : string.Empty;
                    string header = SR.GetString("OwnerHeaderUIElementAccessibleObject_DisplayName"); 
                    string description = string.Format("{0}: {1}", header, name);
                    string value = name;

                    this.accessibleInstance = new OwnerHeaderUIElementAccessibleObject(this,role, value, description);
                }

                return this.accessibleInstance.AccessibleObject;
            }
        }
        #endregion //AccessibilityInstance

        #endregion Public Properties

        #endregion Properties

        #region Constants

        internal static readonly string FONT_NAME         = "Tahoma";
        internal static readonly int    FONT_SIZE         = 8;
        internal static readonly DefaultableBoolean FONT_BOLD         = DefaultableBoolean.False;
        internal static readonly DefaultableBoolean FONT_ITALIC       = DefaultableBoolean.False; 
        internal static readonly DefaultableBoolean FONT_UNDERLINE    = DefaultableBoolean.False;
        internal static readonly DefaultableBoolean FONT_STRIKEOUT    = DefaultableBoolean.False;

        #endregion Constants

        #region OwnerHeaderUIElementAccessibleObject

        /// <summary>
        /// Accessible object for an owner header. It navigates between owner headers sideways and
        /// between headers and nearby areas vertically. It reports read-only when the owner is
        /// locked.
        /// </summary>
        internal class OwnerHeaderUIElementAccessibleObject : GroupColumnHeaderUIElementAccessibleObjectBase
        {
            private UIElement element;

            /// <summary>
            /// Initializes a new <see cref="OwnerHeaderUIElementAccessibleObject"/>.
            /// </summary>
            /// <param name="element"></param>
            /// <param name="role"></param>
            /// <param name="name"></param>
            /// <param name="description"></param>
            public OwnerHeaderUIElementAccessibleObject(UIElement element, AccessibleRole role,string name, string description)
                : base(element,role, name, description)
            { 
                this.element = element;
            }

            #region AccessibleObject Styling

            /// <summary>
            /// Gets the element of the instance.
            /// </summary>
            protected override UIElement Element
            {
                get { return this.element; }
            }

            #endregion

            /// <summary>
            /// Retrieves the accessible object in the specified direction.
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            /// <returns>An <see cref="AccessibleObject"/> in the specified direction.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraDayView dayView = this.element.Control as UltraDayView;
                if (dayView == null || dayView.UIElement == null)
                {
                    return null;
                }

                UIElement mainViewElement = dayView.UIElement;
                if (mainViewElement == null)
                {
                    return null;
                }

                Infragistics.Win.UltraWinSchedule.DayView.GroupUIElement groupUIElement = this.Element.GetAncestor(typeof(GroupUIElement)) as GroupUIElement;
                UIElement element = null;
                int symbol = -1;
                switch (navdir)
                {
                    #region Left, Right, Next, Previous
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        {
                            ArrayList headerElements = new ArrayList();
                            // In owner-within-date grouping, sideways moves stay inside the
                            // current group. Otherwise they cover all owner headers in the view.
                            UIElement rootElement = dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate
                                ? this.Element.GetAncestor(typeof(GroupUIElement)) as GroupUIElement
                                : mainViewElement;

                            UltraDayView.DayViewAccessibleObject.GetDescendantUIElements(rootElement, typeof(OwnerHeaderUIElement), ref headerElements, true);

                            int idx = headerElements.IndexOf(this.element);

                            bool isBackward = navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Previous;
                            // Moving past either end leaves element null, so navigation returns
                            // null at the first and last header.
                            symbol = isBackward ? idx - 1 : idx + 1;
                            if (symbol >= 0 && symbol < headerElements.Count)
                                element = headerElements[symbol] as OwnerHeaderUIElement;

                            break;
                        }
                    #endregion //Left, Right, Next, Previous
                    #region Up, Down
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                        {
                            // Up is treated as forward here. The day header lies above in
                            // owner-within-date grouping and below in date-within-owner grouping.
                            bool forward = navdir == AccessibleNavigation.Up;
                            DayViewGroupingStyle groupingStyle = dayView.GroupingStyle;
                            if ((forward && groupingStyle == DayViewGroupingStyle.OwnerWithinDate) ||
                                (!forward && groupingStyle == DayViewGroupingStyle.DateWithinOwner))
                            {
                                element = groupUIElement.GetDescendant(typeof(DayHeaderUIElement));
                            }
                            else if (!forward)
                            {
                                Infragistics.Win.UltraWinSchedule.DayView.OwnerHeaderUIElement ownerHeaderUIElement = this.Element as OwnerHeaderUIElement;
                                // Moving down otherwise goes to this owner's all-day event area in
                                // the same group.
                                element =  groupUIElement.GetDescendant( typeof( AllDayEventAreaDayUIElement ), ownerHeaderUIElement.Owner );
                            }
                            else
                            {
                                element = groupUIElement != null ? groupUIElement : mainViewElement;
                            }
                            break;
                        }
                    #endregion //Up,Down
                }
                return element != null ? element.AccessibilityInstance : null;
            }

            #region Base Class Overrides

            #region IsReadOnly

            /// <summary>
            /// Gets a boolean indicating whether this element is read only.
            /// </summary>
            protected internal override bool IsReadOnly
            {
                get
                {
                    Owner owner = this.Element.GetContext(typeof(Owner)) as Owner;

                    // With no owner in context, the header is reported as editable.
                    if (owner == null)
                        return false;

                    return owner.Locked;
                }
            }

            #endregion // IsReadOnly

            #endregion
        }

		#endregion //OwnerHeaderUIElementAccessibleObject
    }
}
