using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// The abstract base class for UIElements that represent column headers in the DayView
	/// (e.g. DayHeaderUIElement and OwnerHeaderUIElement)
	/// </summary>
    public abstract class GroupColumnHeaderUIElementBase : HotTrackableUIElementBase
    {
        private bool isFirstVisibleHeader;
        private bool isLastVisibleHeader;
        private bool isGroupHeader;

        #region Constructor

        /// <summary>
        /// Constructor for the GroupColumnHeaderUIElementBase class.
        /// </summary>
        /// <param name="parent">The parent of this element</param>
        /// <param name="isGroupHeader">Whether or not this header is part of a group header.</param>
        /// <param name="isFirstVisibleHeader">Whether or not this is the first visible header in a group of headers.</param>
        /// <param name="isLastVisibleHeader">Whether or not this is the last visible header in a group of headers</param>
        public GroupColumnHeaderUIElementBase(UIElement parent, bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader)
            : base(parent)
        {
            this.isFirstVisibleHeader = isFirstVisibleHeader;
            this.isLastVisibleHeader = isLastVisibleHeader;
            this.isGroupHeader = isGroupHeader;
        }
        #endregion // Constructor

        #region Base Class Overrides

        #region BorderSides

        /// <summary>
        /// Overridden. Indicates which borders will be drawn.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property returns a combination of one or more <see cref="Border3DSide" /> enumeration values indiciating which of the 4 borders for this element will be drawn by the <see cref="DrawBorders" /> method if the <see cref="BorderStyle"/> is set.</p>
        /// <p class="body">
        /// The usual default value is right and bottom but this may vary depending on the particular UIElement.
        /// </p>
        /// </remarks>
        /// <seealso cref="BorderStyle"/>
        /// <seealso cref="DrawBorders"/>
        /// <seealso cref="DrawBorder3D"/>
        /// <seealso cref="UIElementBorderStyle"/>
        /// <seealso cref="Border3DSide"/>
        public override Border3DSide BorderSides
        {
            get
            {
                Border3DSide borderSides = (Border3DSide)0;

                UltraDayView dayView = this.DayView;

                if (dayView.ViewStyleResolved == ViewStyle.Office2007)
                    return Border3DSide.All;

				// A group header spans several columns: top border only outside flat mode, bottom
				// border only when owner headers are shown beneath it.
				if (this.isGroupHeader)
                {
                    if (!dayView.UseFlatModeResolved)
                        borderSides |= Border3DSide.Top;

                    if (dayView.ShowOwnerHeaderResolved)
                        borderSides |= Border3DSide.Bottom;
                }

                // Flat mode draws a single left separator between neighbours, omitted on the first
                // header so the outer edge is not doubled.
                if (dayView.UseFlatModeResolved)
                {
                    if (!this.isFirstVisibleHeader)
                        borderSides |= Border3DSide.Left;
                }
                else
                {
                    // Non-flat mode draws both sides, except the right on the last header, so it
                    // does not double the container's right edge.
                    borderSides |= Border3DSide.Left;

                    if (!this.isLastVisibleHeader)
                        borderSides |= Border3DSide.Right;
                }

                return borderSides;
            }
        }
        #endregion //BorderSides

        #region BorderStyle

        /// <summary>
        /// Overridden. Specified the border style (which can be comined).
        /// </summary>
        /// <remarks>
        /// <p class="body">This method returns an <see cref="UIElementBorderStyle"/> enumeration which is used to determined how the borders for this <see cref="UIElement"/> will be drawn by the <see cref="DrawBorders" /> method.</p>
        /// </remarks>
        /// <seealso cref="UIElementBorderStyle"/>
        /// <seealso cref="DrawBorders"/>
        /// <seealso cref="BorderSides"/>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraDayView dayView = this.DayView;
                // Flat and Office2007 both use a solid line; only the classic look gets the soft
                // raised border.
                bool useOfflicestyle = dayView.ViewStyleResolved == ViewStyle.Office2007;
                if (dayView.UseFlatModeResolved || useOfflicestyle)
                    return UIElementBorderStyle.Solid;

                return UIElementBorderStyle.RaisedSoft;
            }
        }
        #endregion //BorderStyle

        #region DrawBorders
        /// <summary>
        /// Called when the element's borders need to be drawn.
        /// </summary>
        /// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The framework automatically draws borders based on the <see cref="BorderSides" /> and <see cref="BorderStyle"/> properties.</p>
        /// </remarks>
        /// <seealso cref="BorderSides" />
        /// <seealso cref="BorderStyle" />
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            UltraDayView dayView = this.DayView;

            // use the base method for group headers, in flat mode or with the Office2007
            // view style; otherwise custom draw the borders.
            if (this.isGroupHeader ||
                dayView.UseFlatModeResolved ||
                 dayView.ViewStyleResolved == ViewStyle.Office2007)
            {
                base.DrawBorders(ref drawParams);
                return;
            }

            Rectangle rect = this.Rect;
            Border3DSide sides = this.BorderSides;

            // draw a 3D
            // left side
            if ((sides & Border3DSide.Left) == Border3DSide.Left)
            {
                Pen pen = drawParams.GetPen(DrawCache.PenType.LightColor, SystemColors.ControlLightLight);
                // Both lines are inset 2 pixels top and bottom, so the separators stop short of
                // the header edges.
                drawParams.Graphics.DrawLine(pen,
                    new Point(rect.Left, rect.Top + 2),
                    new Point(rect.Left, rect.Bottom - 2));
            }

            // right side
            if ((sides & Border3DSide.Right) == Border3DSide.Right)
            {
                // Right edge is drawn at Right - 1 because Rectangle.Right is exclusive; the dark
                // line on the right with a light line on the left gives the raised look.
                Pen pen = drawParams.GetPen(DrawCache.PenType.DarkColor, SystemColors.ControlDark);
                drawParams.Graphics.DrawLine(pen,
                    new Point(rect.Right - 1, rect.Top + 2),
                    new Point(rect.Right - 1, rect.Bottom - 2));
            }
        }
        #endregion //DrawBorders

        #endregion // Base Class Overrides

        #region Initialize
        /// <summary>
        /// Called to initialize values that can be reused and overwritten in the next cycle. 
        /// This method allows for an UIElement instance to be reused
        /// by modifying its state without changing its type.        
        /// </summary>
        /// <param name="isGroupHeader">Whether or not this header is part of a group header.</param>
        /// <param name="isFirstVisibleHeader">Whether or not this is the first visible header in a group of headers.</param>
        /// <param name="isLastVisibleHeader">Whether or not this is the last visible header in a group of headers</param>
        internal protected void Initialize(bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader)
        {
            // Lets a pooled header be reused for another column; callers must pass all three flags
            // because nothing keeps the old values.
            this.isFirstVisibleHeader = isFirstVisibleHeader;
            this.isLastVisibleHeader = isLastVisibleHeader;
            this.isGroupHeader = isGroupHeader;
        }
		/// <summary>
        /// Indicates whether or not this header is the first visible header in a group of headers. Useful when
        /// attempting to determine the 3D border sides
        /// </summary>
        public bool IsFirstVisibleHeader
        {
            get	{ return this.isFirstVisibleHeader; }
        }
        /// <summary>
        /// Indicates whether or not this header is part of a group header
        /// </summary>
        public bool IsGroupHeader
        {
            get	{ return this.isGroupHeader; }
        }
        /// <summary>
        /// Indicates whether or not this header is the last visible header in a group of headers. Useful when
        /// attempting to determine the 3D border sides
        /// </summary>
        public bool IsLastVisibleHeader
        {
            get	{ return this.isLastVisibleHeader; }
        }
        #endregion // Initialize

        #region Properties

        internal UltraDayView DayView
        {
            get
            {
                return (UltraDayView)this.Control;
            }
        }

        /// <summary>
        /// Column headers do not hot track.
        /// </summary>
        protected override bool CanHotTrack
        {
            get
            {
                // Column headers never become hot, though entering one still registers it with the
                // control.
                return false;
            }
        }

        /// <summary>
        /// Indicates that this element is exposed to accessibility clients.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }

        #endregion // Properties

        #region Group Column Header AccessibilityObject

		internal abstract class GroupColumnHeaderUIElementAccessibleObjectBase : UIElementAccessibleObject
        {
			#region Constructor

			public GroupColumnHeaderUIElementAccessibleObjectBase(UIElement element, AccessibleRole role, string name, string description)
                : base(element, role, name, description)
			{
            }

			#endregion //Constructor

			#region Abstract Properties

				/// <summary>
				/// Subclasses supply the element; DayView, Parent, State and Navigate all go
				/// through it.
				/// </summary>
				protected abstract UIElement Element { get; }

			#endregion //Abstract Properties

			#region base overrides

			#region AccessibilityObject Overrides

            internal UltraDayView DayView
            {
                get
                {
                    // Null when the element is hosted by something other than an UltraDayView.
                    return this.Element.Control as UltraDayView;
                }
            }

			#region GetChild

			public override AccessibleObject GetChild(int index)
			{
                return null;
            }

			#endregion //GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of child UIElements. Implements property IAccessible.accChildCount.
			/// </summary>
			/// <returns>The number of child UIElements.</returns>
			public override int GetChildCount()
			{
                return 0;
			}

			#endregion //GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns the child UI element with the current focus. Always returns null. Implements IAccessible.accFocus.
			/// </summary>
			/// <returns>The child UI element that currently has the focus.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			#endregion //GetFocused

			#region GetSelected

			/// <summary>
			/// Retrieves the selected child UI element or item. (Implements IAccessible.accSelection property).
			/// </summary>
			/// <returns>Always returns null.</returns>
			public override AccessibleObject GetSelected()
			{
                return null;
			}

			#endregion //GetSelected

			#region Parent

			/// <summary>
			/// Returns the parent accessibility object. Implements IAccessible.accParent.
			/// </summary>
			/// <value>The parent.</value>
			public override AccessibleObject Parent
			{
				get
				{
                    // With appointment grouping the parent is the enclosing group element, if any;
                    // otherwise the control's own accessibility object.
                    UltraDayView ctrl = this.Element.Control as UltraDayView;

                    if (null != ctrl)
                    {
                        bool groupingInEffect = ctrl.IsAppointmentGroupingInEffect;
                        UIElement parentElem = null;

                        if (groupingInEffect)
                            parentElem = this.Element.GetAncestor(typeof(GroupUIElement));

                        if (null == parentElem)
                            return ctrl.AccessibilityObject;
                        else
                            return parentElem.AccessibilityInstance;
                    }

                    // With no UltraDayView host there is no parent to report.
                    return null;
				}
			}

			#endregion //Parent

			#region Select

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the child UI element or item. (Implements IAccessible.accSelect)
			/// </summary>
			/// <param name="flags">specifies one or more SELFLAG constants</param>
			public override void Select(AccessibleSelection flags)
			{
				// operation not supported
			}

			#endregion //Select

			#region State

			/// <summary>
			/// Returns the state of this UI element. Implements IAccessible.accState.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates result = AccessibleStates.None;

                    UltraDayView ctrl = this.Element.Control as UltraDayView;

                    if (ctrl == null)
                        return result;

                    if ( !ctrl.Visible )
						result |= AccessibleStates.Invisible;
                    
                    // An empty bounds rectangle means the header is scrolled or sized out of view.
                    if (this.Bounds.IsEmpty)
                        result |= AccessibleStates.Offscreen;

                    if (this.IsReadOnly)
                        result |= AccessibleStates.ReadOnly;

					return result;
				}
			}

            /// <summary>
            /// Returns true if the element is readonly.
            /// </summary>
            protected internal virtual bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            #endregion //State

			#region Navigate

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraDayView dayView = this.DayView;

                if (null == dayView || null == dayView.UIElement)
                    return null;

                switch (navdir)
                {
                    #region Left/Right
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                        {
                            UIElement topElem = dayView.UIElement;

                            if (null != topElem)
                            {
                                ArrayList tmpList = new ArrayList();
                                            
                                // Left and Right move among all-day area day elements in layout
                                // order; a header is found in that list only if its element is one
                                // of them.
                                UltraDayView.DayViewAccessibleObject.GetDescendantUIElements(topElem, typeof(AllDayEventAreaDayUIElement), ref tmpList, true);

                                // note using UIElementCollection.IndexOf is a bit slower than simply incrementing
                                // or decrementing the index because it enumerates the original list
                                int index = tmpList.IndexOf(this.Element);

                                // If this element is not in the list, IndexOf gives -1, so Right
                                // goes to index 0 and Left falls through to the base.
                                int newIndex = navdir == AccessibleNavigation.Left ? index - 1 : index + 1;
                                // Out-of-range moves past either end break out and fall back to
                                // the base navigation.
                                if (newIndex >= 0 && newIndex < tmpList.Count)
                                {
                                    AllDayEventAreaDayUIElement allDayAreaNavElem = tmpList[newIndex] as AllDayEventAreaDayUIElement;

                                    if (null == allDayAreaNavElem)
                                        return null;

                                    return allDayAreaNavElem.AccessibilityInstance;
                                }
                            }

                            break;
                        }
                    #endregion Left/Right 
                }

                return base.Navigate(navdir);
            }

			#endregion //Navigate

			#endregion //AccessibilityObject Overrides  

			#endregion //base overrides
		}

        #endregion // Group Column Header AccessibilityObject
    }
}
