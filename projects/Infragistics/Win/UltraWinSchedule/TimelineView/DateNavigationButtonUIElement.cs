using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    /// <summary>
    /// An inner element that represents a button used to navigate back or forward through the values.
    /// </summary>
    public class DateNavigationButtonUIElement : ButtonUIElement, IToolTipItem
    {
        /// <summary>
        /// The default size of the element.
        /// </summary>
        public static System.Drawing.Size ElementSize = new System.Drawing.Size(12, 12);

        /// <summary>
        /// The default padding of the element.
        /// </summary>
        public static System.Drawing.Size ElementPadding = new System.Drawing.Size(1, 1);

        /// <summary>
        /// Created on first request in AccessibilityInstance. Initialize clears it so a reused
        /// element builds a new one.
        /// </summary>
        private System.Windows.Forms.AccessibleObject accessibleObject;

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="DateNavigationButtonUIElement"/> with the specified parent element
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="navigationDirection">Indicates the navigate back or navigate forward button click</param>
        public DateNavigationButtonUIElement(UIElement parent, DateNavigationDirection navigationDirection)
            : base(parent)
        {
            // Initialize is also public so an existing element can be reused for another
            // direction.
            Initialize(navigationDirection);
        }

        /// <summary>
        /// Initializes the specified navigation direction.
        /// </summary>
        /// <param name="navigationDirection">The navigate back or navigate forward button click.</param>
        public void Initialize(
			DateNavigationDirection navigationDirection)
        {
			// The direction is stored as the primary context; NavigationDirection casts it back.
			this.PrimaryContext = navigationDirection;

            // The element provides its own tooltip through the explicit IToolTipItem
            // implementation.
            this.ToolTipItem = this;
			accessibleObject = null;
			

            // initialize enabled state based on the intervals at either end of the range
            //
            this.Enabled = true;
			// The button stays enabled unless a timeline control, header and interval are all
			// present and the target date falls outside the allowed range.
			Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl ctrl = this.Control as Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl;

			if (null != ctrl)
			{
				ColumnHeaderUIElement headerElement = this.HeaderElement;
				DateTimeInterval dateTimeInterval = headerElement != null ? headerElement.DateTimeInterval : null;
				if (null != headerElement && null != dateTimeInterval)
				{
					TimelineViewDateNavigationButtonAction buttonAction = dateTimeInterval.DateNavigationButtonActionResolved;

					DateTime startTime = headerElement.StartTime;
					DateTime endTime = headerElement.EndTime;

					// A null target date, when there is nowhere to navigate, leaves the button
					// enabled.
					DateTime? navigateDate = UltraTimelineView.GetNavigationButtonClickDate(ctrl, dateTimeInterval, startTime, endTime, navigationDirection, buttonAction);

					if (navigateDate.HasValue)
						this.Enabled = ElementUtilities.EnabledStateFromDateRange(ctrl.Control, navigateDate.Value, navigateDate.Value, false);
				}
			}
        }
		#endregion //Constructor

		/// <summary>
		/// Returns the <see cref="ButtonUIElementBase.ButtonStyle"/> to use based on the skin's ViewStyle
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl timelineControl = this.Control as Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl; 
				// Only the Office 2007 view style draws a standard button; all others draw it flat
				// without a border.
				bool isOfficeStyle = timelineControl.ViewStyleResolved == ViewStyle.Office2007;

				return !isOfficeStyle 
					? UIElementButtonStyle.FlatBorderless 
					: UIElementButtonStyle.Button;
			}
		}

		#region Properties

		#region NavigationDirection

		/// <summary>
		/// Gets a value indicating whether this navigate back or navigate forward button click.
		/// </summary>
		///<remarks>
		///<para class="body">The <see cref="NavigationDirection"/> property is returns the DateNavigationDirection enumerator. The following values are supported:
		///<linspace/><b>DateNavigationDirection enumerator</b>
		///<ul style="margin-left: 30px"><li class="unindentedbullet">Backward</li>
		///<li class="unindentedbullet">Forward</li></ul>
		///</para>
		///</remarks>
		public DateNavigationDirection NavigationDirection
		{
			// Valid only after Initialize has stored a direction in the primary context.
			get { return (DateNavigationDirection)this.PrimaryContext; }
		}
		#endregion //NavigationDirection

		#region ElementAppearance

		/// <summary>
        /// Overridden. Initializes the element appearance.
        /// </summary>
        /// <param name="appearance">AppearanceData instance</param>
        /// <param name="requestedProps">Appearance flags</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            RoleState state = this.RoleState;
            Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl control = this.Control as Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl;

            DateTimeInterval dateTimeInterval = this.GetContext(typeof(DateTimeInterval)) as DateTimeInterval;

            // Enabled is passed so the manager can resolve disabled colors.
            control.AppearanceManager.ResolveNavigationButtonAppearance(dateTimeInterval, null, ref appearance, ref requestedProps, state, this.Enabled);
        } // InitAppearance
		#endregion //ElementAppearance

		#region RoleState
		private RoleState RoleState
		{
			// A combination of the state
			get
			{
				// A disabled button never reports Pressed or HotTracked. An enabled one can report
				// both at once while held under the mouse.
				RoleState state = RoleState.Normal;

				bool enabled = this.Enabled;

				if (enabled)
				{
					if (this.IsMouseDownAndOver)
						state |= RoleState.Pressed;

					if (this.IsMouseOver)
						state |= RoleState.HotTracked;
				}

				return state;
			}
		}

		#endregion //RoleState

        #region HeaderElement

        /// <summary>
        /// Returns the <see cref="ColumnHeaderUIElement"/> ancestor or null
        /// </summary>
        public ColumnHeaderUIElement HeaderElement
        {
            get { return this.GetAncestor(typeof(ColumnHeaderUIElement)) as ColumnHeaderUIElement; }
        }
        #endregion //HeaderElement

        #region DateTimeInterval

        /// <summary>
        /// Returns the <see cref="DateTimeInterval"/>.
        /// </summary>
        public DateTimeInterval DateTimeInterval
        {
            get { return this.GetContext(typeof(DateTimeInterval)) as DateTimeInterval; }
        }
        #endregion //DateTimeInterval
        #endregion //Properties

        #region Base Class Overrides

        #region PositionChildElements

        /// <summary>
        /// Overridden. Performs an element layout operation.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection childrenCollection = this.ChildElements;
            // Clearing the collection makes the next ChildElements access start empty; only reused
            // children are added back.
            this.childElementsCollection = null;
			Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl control = this.Control as Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl;

            Rectangle rectInsideBorders = this.RectInsideBorders;

			// Reading Metrics has no visible effect here; the value is discarded.
			_ = control.Metrics;

			ColumnHeaderUIElement columnHeaderUIElement = this.GetAncestor(typeof(ColumnHeaderUIElement)) as ColumnHeaderUIElement;

            if ( columnHeaderUIElement == null )
                return;

			DateTimeInterval dateTimeInterval = columnHeaderUIElement.DateTimeInterval;

			_ = dateTimeInterval.DateNavigationButtonVisibilityResolved;

			_ = this.NavigationDirection;

			AppearanceData appearanceData = new AppearanceData();
			// Only the fore color and image are resolved; an image adds an image child, otherwise
			// DrawForeground paints a triangle.
			AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.Image;
			this.InitAppearance(ref appearanceData, ref flags);

			Image image = appearanceData.Image as Image;
			if (image != null)
			{
				ImageUIElement imageElement = UIElement.ExtractExistingElement(childrenCollection, typeof(ImageUIElement), true) as ImageUIElement;

				if (imageElement == null)
					imageElement = new ImageUIElement(this, image);
				else
					imageElement.Image = image;

				// The image is scaled only when larger than the area inside the borders; smaller
				// images are centered at their natural size.
				imageElement.Scaled = image.Width > rectInsideBorders.Width || image.Height > rectInsideBorders.Height;
				imageElement.CenterImage = true;
				// Clearing ColorMaps draws the image with its own colors.
				imageElement.ColorMaps = null;

				imageElement.Rect = rectInsideBorders;
				this.ChildElements.Add(imageElement);
			}
        }
        #endregion // PositionChildElements

        #region OnClick
        /// <summary>
        /// Overridden. Raises the click event.
        /// </summary>
        protected override void OnClick()
        {
			ColumnHeaderUIElement columnHeaderUIElement = this.GetAncestor(typeof(ColumnHeaderUIElement)) as ColumnHeaderUIElement;

			if (columnHeaderUIElement == null)
				return;

			// Disabled buttons do nothing, even though they still receive clicks.
			if (!this.Enabled)
				return;

			DateTimeInterval dateTimeInterval = columnHeaderUIElement.DateTimeInterval;

			_ = dateTimeInterval.DateNavigationButtonVisibilityResolved;
			_ = dateTimeInterval.DateNavigationButtonActionResolved;
			DateNavigationDirection navigationDirection = this.NavigationDirection;
			Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl tlControl = this.Control as Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl;
			// When the helper reports the click was handled, the base click is not raised.
			bool captured = UltraTimelineView.NavigationButtonClickHelper(tlControl, dateTimeInterval, columnHeaderUIElement.StartTime, columnHeaderUIElement.EndTime, navigationDirection, UIAction.MouseClick);

			if (!captured)
			{
				// Let the base class also process this
				base.OnClick();
			}
        } 
        #endregion

        #region mouse handling

        #region OnMouseEnter

        /// <summary>
		/// Called when the mouse enters the area of this element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			// Children are marked dirty and repainted so hot-tracked appearance, including any
			// image, is resolved again.
			this.DirtyChildElements(false);
			this.Invalidate(false);

			base.OnMouseEnter();
		}

		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse moved from over an element to not being over it.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.DirtyChildElements(false);
			this.Invalidate(false);

			base.OnMouseLeave();
		}

		#endregion //OnMouseLeave

		#region OnButtonStateChange
		/// <summary>
		/// Called when the UIElementButtonState of the button leaves Normal
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// Pressing and releasing change RoleState, so the appearance is resolved and repainted
			// again.
			this.DirtyChildElements(false);
			this.Invalidate(false);

			// Call base version
			base.OnButtonStateChange();
		} 
        #endregion

        #endregion //mouse handling	

        #region DrawForeground

        /// <summary>
        /// Overridden. Draws the foreground of the element.
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Graphics g = drawParams.Graphics;

            Point[] points = this.Points;

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor |
                AppearancePropFlags.BorderColor |
                AppearancePropFlags.Image |
                AppearancePropFlags.ForeColorDisabled;
            // A resolved image takes over drawing from the base; the triangle is drawn only when
            // there is no image.
            InitAppearance(ref appearance, ref requestedProps);

			if (appearance.Image is Image)
			{
				base.DrawForeground(ref drawParams);
				return;
			}

			bool enabled = this.Enabled;
            Color borderColor = appearance.BorderColor;
			// The fill uses ForeColorDisabled when the button is disabled. An empty color skips
			// that part of the drawing.
			Color foreColor = enabled ? appearance.ForeColor : appearance.ForeColorDisabled;

			SmoothingMode oldMode = g.SmoothingMode;

			try
			{
				// Antialiasing smooths the diagonal edges. The previous mode is restored in
				// finally so the shared Graphics is left unchanged.
				g.SmoothingMode = SmoothingMode.AntiAlias;

				if (!borderColor.IsEmpty)
				{
					using (Pen pen = new Pen(borderColor))
					{
						// The outline is drawn before the fill, so the fill paints over the inner
						// half of the outline.
						g.DrawLine(pen, points[0], points[1]);
						g.DrawLine(pen, points[1], points[2]);
						g.DrawLine(pen, points[2], points[0]);
					}
				}

				if (!foreColor.IsEmpty)
				{
					using (Brush brush = new SolidBrush(foreColor))
					{
						g.FillPolygon(brush, points);
					}
				}
			}
			finally
			{
				g.SmoothingMode = oldMode;
			}
        }
        #endregion // DrawForeground

        #region Points

        private Point[] Points
        {
            get
            {
                Rectangle rect = this.RectInsideBorders;
                // Insets 3 horizontally and 2 vertically. A 12x12 area becomes 6x8, so Forward
                // gives points (L,T), (L+5,T+4), (L,T+7).
                rect.Inflate(-3, -2);

                Point[] points = new Point[3];

                // Any other direction value leaves all three points at the origin.
                switch (this.NavigationDirection)
                {
                    case DateNavigationDirection.Forward:
                        points[0] = new Point(rect.Left, rect.Top);
                        points[1] = new Point(rect.Right - 1, rect.Top + rect.Height / 2);
                        points[2] = new Point(rect.Left, rect.Bottom - 1);
                        break;
                    case DateNavigationDirection.Backward:
                        points[0] = new Point(rect.Right - 1, rect.Top);
                        points[1] = new Point(rect.Left, rect.Top + rect.Height / 2);
                        points[2] = new Point(rect.Right - 1, rect.Bottom - 1);
                        break;
                }

                return points;
            }
        }
        #endregion //Points

        /// <summary>
        /// Overridden. Returns the tooltip info.
        /// </summary>
        /// <param name="mousePosition">mouse cursor position</param>
        /// <param name="element">current element being browsed by mouse</param>
        /// <param name="previousToolTipElement">previous element browsed by the mouse</param>
        /// <param name="toolTipInfoDefault">Default ToolTip Info</param>
        ToolTipInfo IToolTipItem.GetToolTipInfo(
            System.Drawing.Point mousePosition,
            UIElement element,
            UIElement previousToolTipElement,
            ToolTipInfo toolTipInfoDefault)
        {
			ColumnHeaderUIElement columnHeaderUIElement = this.GetAncestor(typeof(ColumnHeaderUIElement)) as ColumnHeaderUIElement;

			if (columnHeaderUIElement != null && this.Enabled)
			{
				Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl control = this.Control as Infragistics.Win.UltraWinSchedule.Timeline.ITimelineControl;
				DateTimeInterval dateTimeInterval = columnHeaderUIElement.DateTimeInterval;

				_ = dateTimeInterval.DateNavigationButtonVisibilityResolved;
				TimelineViewDateNavigationButtonAction buttonAction = dateTimeInterval.DateNavigationButtonActionResolved;

				DateNavigationDirection navigationDirection = this.NavigationDirection;

				// Page scrolling shows the date the view will scroll to; other actions show the
				// date the button navigates to.
				DateTime? nextDate = buttonAction == TimelineViewDateNavigationButtonAction.ScrollByPage
					? UltraTimelineView.GetNextDate(control, navigationDirection)
					: UltraTimelineView.GetNavigationButtonClickDate(control, dateTimeInterval, columnHeaderUIElement.StartTime, columnHeaderUIElement.EndTime, navigationDirection, buttonAction);

				if (nextDate.HasValue)
				{
					string baseString = Shared.SR.GetString("DateTimeIntervalLabelUIElement_ToolTipText_Prefix");
					string format = dateTimeInterval.GetDateNavigationButtonToolTipFormat(buttonAction);
					// The tooltip is the localized prefix followed by the target date in the
					// interval's format for this action. Without a date the default tooltip is
					// returned.
					string toolTipText = string.Format("{0}{1}", baseString, nextDate.Value.ToString(format));

					UltraTimelineView.ConfigureToolTipInfo(control.Control, ref toolTipInfoDefault, toolTipText);
				}
			}

            return toolTipInfoDefault;
        }

		/// <summary>
		/// Returns the UIRole associated with the element. 
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				Infragistics.Win.UltraWinSchedule.UltraTimelineView control = this.Control as Infragistics.Win.UltraWinSchedule.UltraTimelineView;

				if (control != null)
				{
					UltraTimelineViewRole role = control.ComponentRole as UltraTimelineViewRole;

					// Returns null when the control has no timeline role, so no app-style role
					// applies.
					return role != null
						? role.GetRole(TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDateNavigationButton)
						: null;
				}

				return null;
			}

		}

		/// <summary>
		/// Returns the accessibility object for this element.
		/// </summary>
		
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]

		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// Built once and cached until Initialize clears it.
				if ( this.accessibleObject == null )
					this.accessibleObject = new DateNavigationButtonAccessibleObject( this ).AccessibleObject;

				return this.accessibleObject;
			}
		}



		#endregion //Base Class Overrides


		/// <summary>
		/// Defines the Accessible Object that defines the automation properties for an <see cref="DateNavigationButtonUIElement"/>.
		/// </summary>
		public class DateNavigationButtonAccessibleObject : AccessibleObjectWrapper
		{
			private DateNavigationButtonUIElement element;

			#region Constructor

			/// <summary>
			/// Creates a new instance of the accessible object.
			/// </summary>
			/// <param name="element">Element for which this object is created.</param>
			public DateNavigationButtonAccessibleObject( DateNavigationButtonUIElement element )
			{
				if ( null == element )
					throw new ArgumentNullException( "element" );

				this.element = element;
			}
			#endregion //Constructor

			#region Base Class Overrides

			#region Bounds

			/// <summary>
			/// Gets the location and size of an accessible object.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UltraTimelineView ultraTimelineView = this.element.Control as UltraTimelineView;

					// Returns empty bounds until the control has a handle, since screen conversion
					// needs one.
					if ( null == ultraTimelineView || false == ultraTimelineView.IsHandleCreated )
						return Rectangle.Empty;

					return ultraTimelineView.RectangleToScreen(this.element.ClipRect);
				}
			}
			#endregion //Bounds

			#region DefaultAction

			/// <summary>
			/// Gets the default action to associate with an element.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return Infragistics.Shared.SR.GetString("DateNavigationButtonAccessibleObject_DefaultAction");
				}
			}
			#endregion //DefaultAction

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				UltraTimelineView ultraTimelineView = this.element.Control as UltraTimelineView;

				if (null != ultraTimelineView)
				{
					ColumnHeaderUIElement columnHeaderUIElement = this.element.HeaderElement;
					DateTimeInterval dateTimeInterval = this.element.DateTimeInterval;

					if (columnHeaderUIElement != null && dateTimeInterval != null)
					{
						// Same navigation as a mouse click, but reported as an accessibility
						// action.
						ultraTimelineView.NavigationButtonClickHelper(dateTimeInterval, columnHeaderUIElement.StartTime, columnHeaderUIElement.EndTime, this.element.NavigationDirection, UIAction.AccessibilityClick);
					}
				}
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
					// The resource key includes the direction name, for example
					// DateNavigationButtonAccessibleObject_Forward_Name.
					string resourceName = string.Format("DateNavigationButtonAccessibleObject_{0}_Name", this.element.NavigationDirection.ToString());
					return Infragistics.Shared.SR.GetString(resourceName);	
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region Description

			/// <summary>
			/// Gets the description for the element.
			/// </summary>
			public override string Description
			{
				get
				{
					// ultraTimelineView is used without a null check once the header and interval
					// are found.
					UltraTimelineView ultraTimelineView = this.element.Control as UltraTimelineView;
					ColumnHeaderUIElement columnHeaderUIElement = this.element.HeaderElement;
					DateTimeInterval dateTimeInterval = this.element.DateTimeInterval;

					if (columnHeaderUIElement != null && dateTimeInterval != null)
					{
						DateTime? intervalStart = ultraTimelineView.GetNavigationButtonClickDate(dateTimeInterval, columnHeaderUIElement.StartTime, columnHeaderUIElement.EndTime, this.element.NavigationDirection, dateTimeInterval.DateNavigationButtonActionResolved);

						if (intervalStart.HasValue)
							return Shared.SR.GetString("DateNavigationButtonAccessibleObject_Description_Prefix", intervalStart.Value);
					}

					return null;
				}
			}

			#endregion //Description

			#region Navigate

			/// <summary>
			/// Returns the accessibile object navigated to from the element.
			/// </summary>
			/// <param name="navdir">The direction to navigate to from the element.</param>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				UltraTimelineView ultraTimelineView = this.element.Control as UltraTimelineView;

				if ( ultraTimelineView == null )
					return base.Navigate( navdir );

				return ultraTimelineView.AccessibleObjectManager.GetNavigationTarget(this.element, navdir, Section508.NavigationTargetType.Interval);
			}
			#endregion //Navigate

			#region Role
			/// <summary>
			/// Gets the role of the accessible element.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.PushButton;

				}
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
					AccessibleStates states = base.State;

					UIElementButtonState buttonState = this.element.ButtonState;

					// Button state flags map directly to accessibility HotTracked and Pressed.
					if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
						states |= AccessibleStates.HotTracked;

					if ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
						states |= AccessibleStates.Pressed;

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
	            get { return this.Name; }
	            set { this.Name = value; }
	        }
	        #endregion //Value

	        #region GetChild

	        /// <summary>
	        /// Returns a child element at the specified index or null if there are no children.
	        /// </summary>
	        public override System.Windows.Forms.AccessibleObject GetChild(int index)
	        {
	            // The button is a leaf in the accessibility tree.
	            return null;
	        }
	        #endregion //GetChild

	        #region GetChildCount

	        /// <summary>
	        /// Returns the number of child elements.
	        /// </summary>
	        public override int GetChildCount()
	        {
	            return 0;
	        }

	        #endregion //GetChildCount

	        #region GetMarshallingControl

	        /// <summary>
	        /// Overridden. Retrieves the Control that should be used for syncrhonizing calls to the AccessibleObject.
	        /// </summary>
	        protected override Control GetMarshallingControl()
	        {
	            // Accessibility calls are marshalled to the thread of the hosting control.
	            return this.element.Control;
	        }
			#endregion //GetMarshallingControl

			#region Parent

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					ColumnHeaderUIElement header = this.element.HeaderElement;
					// The parent is the column header's accessible object, or null outside a
					// header.
					return header != null ? header.AccessibilityInstance : null;
				}
			}
			#endregion //Parent


			#endregion //Base Class Overrides
		}
	}
}
