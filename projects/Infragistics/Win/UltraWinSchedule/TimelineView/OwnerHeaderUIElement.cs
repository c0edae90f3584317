using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// Inner element that paints the owner headers of UltraTimelineView.
	/// </summary>
	public class OwnerHeaderUIElement : TimelineViewHeaderElementBase, IToolTipItem
	{
		
		#region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="OwnerHeaderUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public OwnerHeaderUIElement( UIElement parent ) : base( parent, System.Windows.Forms.Orientation.Vertical )
		{
        }


		#endregion // Constructor


        #region Owner

        /// <summary>
        /// Gets the <see cref="Owner"/> underlying the element in the context.
        /// </summary>
        public Owner Owner
		{
			// Resolved from the element context each time, so it is null when no Owner is in the
			// context. Callers below check for null only in some places.
			get { return this.GetContext(typeof(Owner)) as Owner; }
		} 

		#endregion Owner


        #region PositionChildElements

        /// <summary>
        /// Child text and image elements are reused from oldElements when present, so repeated
        /// layouts do not reallocate them.
        /// </summary>
        internal override void PositionChildElements(Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl timelineControl, 
													 Infragistics.Win.UltraWinSchedule.Timeline.TimelineMetricsBase metrics, 
													 UIElementsCollection oldElements, 
													 Rectangle rectInsideBorders)
		{
			// convert control
			//
			UltraTimelineView ultraTimelineView = timelineControl as UltraTimelineView;

			// Positioning applies only when hosted in an UltraTimelineView; other timeline
			// controls leave the children as they are.
			if (ultraTimelineView == null)
				return;

			// get owner
			//
			Owner owner = this.Owner;

			// Since the header elements calls this one we can simply
			// extract our own elements.
			//
			TextUIElement ownerTextElement	= UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
			ImageUIElement ownerImageElement	= UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;


            // A fresh AppearanceData resolved with only the text and image positioning flags. This
            // keeps child layout apart from the element's own InitAppearance pass.
            AppearanceData ownerAppearance = new AppearanceData();
			AppearancePropFlags appearanceFlags = TimelineControlAppearanceManagerBase.TextAndImagePositioningProperties;

            // The active owner's header adds Selected on top of the header state. InitAppearance
            // applies the same rule so painting and layout agree.
            RoleState state = ToRoleState(this.HeaderState);
            if (owner == ultraTimelineView.ActiveOwner)
                state = state | RoleState.Selected;
            ultraTimelineView.AppearanceManager.ResolveOwnerHeaderAppearance(
				owner, 
				ref ownerAppearance,
				ref appearanceFlags,
                state,
				false);

			// Owner here is the property, not the local variable. Owner.NameResolved and
			// GetOwnerHeaderTextSize(Owner) throw if no Owner is in the context.
			ElementUtilities.HeaderElementPositioningInfo positionInfo = new ElementUtilities.HeaderElementPositioningInfo(ownerTextElement, 
				ownerImageElement, 
				Owner.NameResolved, 
				ownerAppearance, 
				ultraTimelineView.OwnerHeaderTextOrientationResolved,
				ultraTimelineView.Metrics.GetOwnerHeaderTextSize(Owner),
				UltraTimelineView.OwnerHeaderTextPadding, 
				ultraTimelineView.OwnerHeaderImageSizeResolved, 
				UltraTimelineView.HeaderImagePadding);

			// The helper positions the text and image children inside this header from the
			// resolved appearance, orientation and padding.
			ElementUtilities.HeaderElementPositioningHelper(this, positionInfo);
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Overridden. Initializes the element appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData instance</param>
		/// <param name="requestedProps">Appearance flags</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// TimelineView is used without a null check, so this assumes the element sits inside
			// an UltraTimelineView.
			UltraTimelineView ultraTimelineView = this.TimelineView;

			// Same state rule as PositionChildElements: header state plus Selected when this owner
			// is the active owner.
			RoleState state = ToRoleState(this.HeaderState);
			if (ultraTimelineView.ActiveOwner == this.Owner)
				state = state | RoleState.Selected;

			ultraTimelineView.AppearanceManager.ResolveOwnerHeaderAppearance(
				this.Owner,
				ref appearance,
				ref requestedProps,
				state,
				false);
		}

		#endregion // InitAppearance

		#region BorderSides

		/// <summary>
		/// Returns/sets sides of the control's area where the 3D border is to be drawn. The setter method throws NotSupportedException - the border always is sides Top, Right and Bottom or Top, Left, Right and Bottom, depending on the BorderStyle property of the control.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{
				// Top, Right and Bottom are always drawn. Left is added only when the control
				// draws no border of its own, so the edge is not drawn twice.
				System.Windows.Forms.Border3DSide borderSides = System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
				UltraTimelineView ultraTimelineView = this.Control as UltraTimelineView;
				if (ultraTimelineView == null)
					return borderSides;

				// BorderStyle None means the control has no outer border, so the header must
				// supply its left edge.
				bool showBorder3D = (ultraTimelineView.BorderStyle == UIElementBorderStyle.None);
				if (showBorder3D)
					borderSides = borderSides | System.Windows.Forms.Border3DSide.Left;

				return borderSides;
			}
			set
			{
				// The sides are computed from the control's BorderStyle and cannot be assigned.
				throw new NotSupportedException();
			}
		}

		#endregion BorderSides

		#region AdjustmentSupport

		internal override HeaderAdjustmentSupport AdjustmentSupport
		{
			get
			{
				// Resizing by header is a flag within OwnerSizingResolved, so it is tested with a
				// mask rather than equality.
				if ((this.TimelineView.OwnerSizingResolved & TimelineViewOwnerSizing.Header) != TimelineViewOwnerSizing.Header)
					return HeaderAdjustmentSupport.None;

				// Only the bottom edge is draggable; SupportsUpDownAdjustmentsFromTopBorder
				// returns false to match.
				return HeaderAdjustmentSupport.Bottom;
			}
		}

		#endregion //AdjustmentSupport	

		#region SupportsUpDownAdjustmentsFromPoint

		/// <summary>
		/// Returns true if the point passed in can be used to adjust the height of the element.
		/// </summary>
		/// <param name="point">The point to check for adjustment support.</param>
		public override bool SupportsUpDownAdjustmentsFromPoint(Point point) 
		{ 
			// With owner header sizing switched off, no point starts a resize.
			if (AdjustmentSupport == HeaderAdjustmentSupport.None)
				return false;

			
			// The hit zone is the bottom 3 pixels of the header. For a header at Y=100 with
			// Height=40 the zone is Y 137 to 139.
			Rectangle bottomBorder = this.Rect;
			
			bottomBorder.Y  = bottomBorder.Bottom - 3;
			bottomBorder.Height = 3;
			bool inBottomBorder = bottomBorder.Contains(point);
			// Records whether the grab began in the bottom border for the base adjustment logic.
			// Any call with a point outside the zone clears it.
			this.initialUpDownAdjustmentPointInBottomBorder = inBottomBorder;
			return inBottomBorder;
		}


        #endregion //SupportsUpDownAdjustmentsFromPoint

        #region OnElementAdjustmentStart

		/// <summary>
		/// Called when an adjustment has started but before any adjustment has actually occurred.
		/// </summary>
		/// <param name="isUpDownAdjustment">Whether the adjustment is an up/down height adjustment which was started by a mouse grab at the top or bottom border.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">Whether the initial position of the mouse was in the bottom border.</param>
		/// <param name="isLeftRightAdjustment">Whether the adjustment is a left right adjustment.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">Whether the initial drag point was on the right border.</param>
		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, 
			bool initialUpDownAdjustmentPointInBottomBorder, 
			bool isLeftRightAdjustment,
			bool initialLeftRightAdjustmentPointInRightBorder)
		{
			// The helper draws and erases the resize feedback through this callback, which inverts
			// the given screen rectangle.
			RectDelegate delegateInvertRect = delegate(Rectangle rect){this.InvertRect(rect);};
			// OwnerResizingHelper returns false when the resize is canceled at the Beginning
			// phase. The drag is then ended at once as canceled.
			bool canceled = !this.TimelineView.OwnerResizingHelper(
				this, 
				delegateInvertRect,
				this.ResizeInfo,
				TimelineViewAdjustableElementResizingPhase.Beginning,
				UIAction.MouseDown);
			
			if (canceled)
				this.EndResize(true);
		}

		#endregion // OnElementAdjustmentStart



		#region OnElementAdjusted
		/// <summary>
		/// Called when the adjustment of an element, that was initiated via a mouse grab on a resize bar, has been completed.
		/// <p class="body">Note: While this method will get called if this element has the focus when the mouse button is released, this will 
		/// only happen when there is something to adjust, i.e., the up or down arrow keys were pressed. If there is no adjustment to be made, 
		/// this method will not be called.</p>
		/// </summary>
		/// <param name="delta">A Point struct that contains the delta adjustment.</param>
		public override void OnElementAdjusted( Point delta )
		{
			// The resize feedback is ended before the base applies the adjustment. Passing false
			// marks it completed, not canceled.
			EndResize(false);
			base.OnElementAdjusted(delta);
		}

		#endregion // OnElementAdjusted


		#region OnCaptureAborted
		/// <summary>
		/// Called if this element's adjustment was aborted because capture was lost before mouse up occurred
		/// </summary>
		protected override void OnCaptureAborted() 
		{
			// When the resize is being canceled in code, the Canceling notification is skipped so
			// the helper is not told twice.
			if (!this.IsCancelingResizeProgrammatically)
			{
				RectDelegate delegateInvertRect = delegate(Rectangle rect){this.InvertRect(rect);};
				this.TimelineView.OwnerResizingHelper(
					this, 
					delegateInvertRect,
					this.ResizeInfo,
					TimelineViewAdjustableElementResizingPhase.Canceling,
					UIAction.CaptureLost);
			}

			// The base handles the aborted capture after any Canceling notification.
			base.OnCaptureAborted();
		} 
		#endregion //OnCaptureAborted

		#region OnNewDeltaY

		/// <summary>
		/// Called during mouse movement when an element is being resized and the height delta value changes.
		/// </summary>
		/// <param name="newDeltaY">The new delta.</param>
		protected override void OnNewDeltaY( int newDeltaY ) 
		{
			// Each change in the vertical delta is sent as a Continuing phase so the feedback can
			// move.
			RectDelegate delegateInvertRect = delegate(Rectangle rect){this.InvertRect(rect);};
			bool canceled = !this.TimelineView.OwnerResizingHelper(
				this, 
				delegateInvertRect,
				this.ResizeInfo,
				TimelineViewAdjustableElementResizingPhase.Continuing,
				UIAction.MouseMove,
				newDeltaY);
			
			// A false result while dragging ends the resize as canceled.
			if (canceled)
				this.EndResize(true);
		}
		#endregion // OnNewDeltaY

		#region ApplyAdjustment

		/// <summary>
		/// Called when an adjustment is to be applied to a given element.
		/// </summary>
		/// <param name="delta">A Point struct that contains the delta adjustment.</param>
		public override void ApplyAdjustment( Point delta ) 
		{
			// Mouse-up commits with the final vertical delta in the Ending phase. The helper's
			// return value is ignored here.
			RectDelegate delegateInvertRect = delegate(Rectangle rect){this.InvertRect(rect);};
			this.TimelineView.OwnerResizingHelper(
				this,
				delegateInvertRect,
				this.ResizeInfo,
				TimelineViewAdjustableElementResizingPhase.Ending,
				UIAction.MouseUp,
				delta.Y);
		}

		#endregion // ApplyAdjustment
		#region GetAdjustmentRange

		/// <summary>
		/// Returns the acceptable range for element adjustment.
		/// </summary>
		/// <param name="cursorPos">The cursor position when the user started the adjustment.</param>
		/// <param name="range">An instance of the UIElementAdjustmentRangeParams that gets filled by the method with the range information.</param>
		public override void GetAdjustmentRange( Point cursorPos, out UIElementAdjustmentRangeParams range) 
		{
			// Horizontal adjustment is turned off: no left/right bar and zero maximum deltas.
			range = new UIElementAdjustmentRangeParams();
			range.leftRightAdjustmentBar = Rectangle.Empty;
			range.upDownAdjustmentBar = Rectangle.Empty;

			// determine the limits for the adjustment
			//
			UltraTimelineView ultraTimelineView = this.TimelineView;
			TimelineViewMetrics metrics = ultraTimelineView.Metrics;
			Rectangle bounds = Rectangle.Empty;
			int visibleBounds = 0;
			// Only the returned bounds are used; visibleBounds is discarded.
			metrics.GetOwnerWidth(out bounds, out visibleBounds);
			range.maxDeltaLeft = 0;
			range.maxDeltaRight = 0;
			// The drag is clamped to the owner area. For bounds Top=50, Bottom=400 and cursor
			// Y=120, it may move 70 up, stored as -70, and 280 down.
			range.maxDeltaUp = bounds.Top - cursorPos.Y;
			range.maxDeltaDown = bounds.Bottom - cursorPos.Y;
		}

		#endregion // GetAdjustmentRange

		#region SupportsUpDownAdjustmentsFromTopBorder
		/// <summary>
		/// Read-only Boolean value indicating whether the element supports resize when the user grabs the top border.
		/// </summary>
		protected override bool SupportsUpDownAdjustmentsFromTopBorder
		{
			get { return false; }
		}

		#endregion //SupportsUpDownAdjustmentsFromTopBorder		

        #region ResizeInfo

        /// <summary>
        /// Created on first use and kept for the element's lifetime, so every resize phase shares
        /// one instance.
        /// </summary>
        internal _OwnerResizeInfo ResizeInfo
        {
            get
            {

                if (this.resizeInfo == null)
                    this.resizeInfo = new _OwnerResizeInfo();

                return this.resizeInfo;
            }
        }

        private _OwnerResizeInfo resizeInfo;

        #endregion //ResizeInfo

        #region EndResize
        internal override void EndResize(bool canceled)
        {
			RectDelegate delegateInvertRect = delegate(Rectangle rect){this.InvertRect(rect);};
            // The resize state is ended, erasing any inverted feedback, before the base ends the
            // resize.
            this.ResizeInfo.End(delegateInvertRect);

            base.EndResize(canceled);
        }
        #endregion //EndResize

        #region ToolTipText

        /// <summary>
        /// Gets the tooltip text for the element.
        /// </summary>
        /// <value>The tooltip text shown for the owner header when the user points at the owner header.</value>
        protected override string ToolTipText 
		{ 
			get
			{
				Owner owner = this.Owner;

				// When there is no owner, the base tooltip text is used.
				return owner != null
					? owner.ToString()
					: base.ToolTipText;
			}
		}
        #endregion //ToolTipText

        #region RoleID

        /// <summary>
        /// Styling role used to resolve owner header appearance in application styles.
        /// </summary>
        internal override int RoleID 
		{ 
			get { return (int)TimelineViewApplicationStylingRole.TimelineViewOwnerHeader; }
		} 
        #endregion //RoleID

        #region CreateAccessibleObjectInstance
        /// <summary>
        /// Creates the <see cref="System.Windows.Forms.AccessibleObject"/> for this element
        /// </summary>
        /// <returns>An instance of a class derived from <see cref="System.Windows.Forms.AccessibleObject"/></returns>
        internal override System.Windows.Forms.AccessibleObject CreateAccessibleObjectInstance()
        {
			// aow is never null after new, so the null branch never runs.
			AccessibleObjectWrapper aow = new OwnerHeaderAccessibleObject(this);

            return aow != null
                ? aow.AccessibleObject
                : null;
        } 
        #endregion //CreateAccessibleObjectInstance

        #region OwnerHeaderAccessibleObject

        /// <summary>
        /// Defines the Accessible Object that defines the automation properties for an <see cref="OwnerHeaderUIElement"/>.
        /// </summary>
        public class OwnerHeaderAccessibleObject : HeaderAccessibleObjectBase
        {
            #region Constructor

            /// <summary>
            /// Creates a new instance of the accessible object.
            /// </summary>
            /// <param name="element">Ower element for which this object is created.</param>
            public OwnerHeaderAccessibleObject(OwnerHeaderUIElement element)
                : base(element)
            { }
            #endregion //Constructor

            #region Base Class Overrides

            #region DefaultAction

            /// <summary>
            /// Gets the default action to associate with an element.
            /// </summary>
            public override string DefaultAction
            {
                get { return null; }
            }
            #endregion //DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Performs the default action.
            /// </summary>
            public override void DoDefaultAction()
            {
            }

            #endregion //DoDefaultAction

            #region Name

            /// <summary>
            /// Gets the name to associate with an element.
            /// </summary>
            public override string Name
            {
                get
                {
                    OwnerHeaderUIElement ownerHeaderElement = this.element as OwnerHeaderUIElement;
                    // Throws if the element has no Owner in its context.
                    return ownerHeaderElement.Owner.NameResolved;
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion //Name

            #region Navigate

            /// <summary>
            /// Returns the accessible object navigated to from the element.
            /// </summary>
            /// <param name="navdir">The direction to navigate to from the element.</param>
            public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
            {
                UltraTimelineView ultraTimelineView = this.element.TimelineView;

                if ( ultraTimelineView == null )
                    return base.Navigate( navdir );

                return ultraTimelineView.AccessibleObjectManager.GetNavigationTarget(this.element, navdir, Section508.NavigationTargetType.Owner);
            }
            #endregion //Navigate

            #region Role

            /// <summary>
            /// Gets the role of the accessible element.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get { return System.Windows.Forms.AccessibleRole.RowHeader; }
            }
            #endregion //Role

            #region State

            /// <summary>
            /// Gets the state of the accessible object.
            /// </summary>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    // Base state extended with ReadOnly for a locked owner and Sizeable when
                    // header sizing is on.
                    System.Windows.Forms.AccessibleStates states = base.State;

                    OwnerHeaderUIElement elem = this.element as OwnerHeaderUIElement;
                    Owner owner = elem == null ? null : elem.Owner;

                    if (null != owner && owner.Locked)
                        states |= System.Windows.Forms.AccessibleStates.ReadOnly;

                    UltraTimelineView ultraControl = element.TimelineView;

                    // Reads OwnerSizing, while AdjustmentSupport uses OwnerSizingResolved, so the
                    // two can disagree when the value is left to be resolved.
                    if (null != ultraControl && (Infragistics.Win.UltraWinSchedule.TimelineViewOwnerSizing.Header & ultraControl.OwnerSizing) == Infragistics.Win.UltraWinSchedule.TimelineViewOwnerSizing.Header)
                        states |= System.Windows.Forms.AccessibleStates.Sizeable;

                    return states;
                }
            }
            #endregion //State

            #region Value

            /// <summary>
            /// Gets or sets the value to associate with an element.
            /// </summary>
            public override string Value
            {
                // Value mirrors Name, so setting it goes to the base Name setter.
                get { return this.Name; }
                set { this.Name = value; }
            }
            #endregion //Value
            #endregion //Base Class Overrides
        }
        #endregion //OwnerHeaderAccessibleObject
	}
}
