/*
 * Provides two small elements for timeline activities: a square grab handle drawn at the start or
 * end edge of an activity, and a scroll button that draws an up or down triangle or an image. The
 * grab handle borrows only its back and border colors from the activity element it is given, and
 * the static GetBounds works out where it sits. The scroll button resolves its appearance through
 * the view's AppearanceManager, using a role state taken from the mouse state.
 * PositionChildElements and DrawForeground each resolve the appearance on their own, so whether an
 * image is present decides between a child ImageUIElement and a drawn triangle. A click and the
 * accessible default action both go through the view's ActivityScrollButtonClickHelper, and the
 * accessible wrapper is created lazily and then cached.
 */
namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Control = System.Windows.Forms.Control;
	using ScrollButton = System.Windows.Forms.ScrollButton;

	#region ActivityGrabHandleUIElement Class

	/// <summary>
	/// Used to resize the activity duration.
	/// </summary>
	public class ActivityGrabHandleUIElement : UIElement
	{
		/// <summary>
		/// Activity element whose colors the handle copies; Initialize never lets it become null.
		/// </summary>
		private ActivityUIElementBase activityElement;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="activityElement"></param>
		public ActivityGrabHandleUIElement( ActivityAreaUIElement parent, ActivityUIElementBase activityElement )
			: base( parent )
		{
			// Initialize is public, so the same element can later be pointed at a different
			// activity element without being rebuilt.
			this.Initialize( activityElement );
		}

		/// <summary>
		/// Initializes an activity grab handle element.
		/// </summary>
		/// <param name="activityElement"></param>
		public void Initialize( ActivityUIElementBase activityElement )
		{
			// Null is rejected here because InitAppearance dereferences activityElement without
			// checking.
			if ( null == activityElement )
				throw new ArgumentNullException( "activityElement" );

			this.activityElement = activityElement;
		}

		/// <summary>
		/// Gets or sets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// Always Solid, whatever was assigned.
			get
			{
				return UIElementBorderStyle.Solid;
			}
			// Assignments are discarded, so the border style cannot be changed through this
			// property.
			set
			{
			}
		}

		/// <summary>
		/// Overridden. Initializes appearance to be used during element drawning and measuring operations.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Clears every requested bit except BackColor and BorderColor, so the activity element
			// resolves only those two; a request for ForeColor|BackColor becomes BackColor alone.
			requestedProps = requestedProps & ( AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor );
			// Resolving through the activity element makes the handle take that activity's current
			// colors.
			this.activityElement.InternalInitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns a size-by-size square, centered vertically on the activity rect and horizontally
		/// on its left edge (start) or on its last pixel column (end). Returns Rectangle.Empty when
		/// the element is null, when that edge is not visible, or when the square would be taller
		/// than the activity.
		/// </summary>
		internal static Rectangle GetBounds( ActivityUIElementBase activityElement, bool start, int size )
		{
			if ( null == activityElement )
				return Rectangle.Empty;

			// Because && binds tighter than ||, this reads as (start && !StartTimeVisible) ||
			// (!start && !EndTimeVisible).
			if ( start && ! activityElement.StartTimeVisible ||
				! start && ! activityElement.EndTimeVisible )
				return Rectangle.Empty;

			Rectangle rect = activityElement.Rect;

			// A handle taller than the activity is not shown at all.
			if ( size > rect.Height )
				return Rectangle.Empty;

			// Integer division; with Top 10 and Height 20, top is 20, and with size 7 the halfSize
			// is 3, so Y is 17 and the square covers rows 17 to 23.
			int top = rect.Top + rect.Height / 2;

			int halfSize = size / 2;
			Rectangle r = rect;
			// With Left 100 and Right 200 and halfSize 3, the start handle gets X 97 and the end
			// handle gets X 196, centered on column 199, because Right is exclusive.
			r.X = start ? rect.Left - halfSize : rect.Right - 1 - halfSize;
			r.Y = top - halfSize;
			r.Size = new Size( size, size );
			return r;
		}
	}

	#endregion // ActivityGrabHandleUIElement Class

	#region ActivityScrollButtonUIElement class

	/// <summary>
	/// Scroll buttons inside of day contents.
	/// </summary>
	public class ActivityScrollButtonUIElement : ButtonUIElement, IToolTipItem
	{
		#region Member Variables

		/// <summary>
		/// Read by UIRole; the Direction property reads PrimaryContext instead, and Initialize sets
		/// both together.
		/// </summary>
		private ScrollButton direction = ScrollButton.Down;

		/// <summary>
		/// Filled on the first read of AccessibilityInstance and reused after that.
		/// </summary>
		private System.Windows.Forms.AccessibleObject accessibleObject;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="direction"></param>
		public ActivityScrollButtonUIElement( UIElement parent, ScrollButton direction )
			: base( parent )
		{
			this.Initialize( direction );
		}

		/// <summary>
		/// Initializes a scroll button element.
		/// </summary>
		/// <param name="direction"></param>
		public void Initialize( ScrollButton direction )
		{
			this.direction = direction;
			// Storing the boxed ScrollButton here is what lets Direction cast it back.
			this.PrimaryContext = direction;
			// The element acts as its own tooltip item, so IToolTipItem.GetToolTipInfo below
			// supplies the tooltip.
			this.ToolTipItem = this;
		}

		#endregion // Constructor

		#region ButtonUIElement Overrides

		#region ButtonStyle

		/// <summary>
		/// Overridden.
		/// </summary>
		public override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraTimelineView timelineView = this.Control as UltraTimelineView;
				// Any resolved view style other than Office2007 gives the flat button style.
				bool flat = ViewStyle.Office2007 != timelineView.ViewStyleResolved;
				return flat ? UIElementButtonStyle.Flat : UIElementButtonStyle.Office2007ScrollbarButton;
			}
		}

		#endregion // ButtonStyle

		#endregion // ButtonUIElement Overrides

		#region Other Properties

		#region Direction

		/// <summary>
		/// Gets the enum value in System.Windows.Forms.ScrollButton specifying the direction in which to scroll.
		/// </summary>
		public System.Windows.Forms.ScrollButton Direction
		{
			get
			{
				// Unboxes the value that Initialize placed in PrimaryContext.
				return (System.Windows.Forms.ScrollButton)this.PrimaryContext;
			}
		}

		#endregion // Direction

		#region Owner

		/// <summary>
		/// Gets the owner of the day content or the column header whose scroll arrow this element is.
		/// </summary>
		public Owner Owner
		{
			get
			{
				UltraTimelineView timelineView = this.Control as UltraTimelineView;
				// When owner grouping is Merged, or the control is not an UltraTimelineView, this
				// yields null. Otherwise it yields the Owner found through the element context,
				// and that value is then passed to appearance resolution and to the scroll helper.
				return null != timelineView && timelineView.OwnerGroupingStyleResolved != TimelineViewOwnerGroupingStyle.Merged ?
					this.GetContext( typeof( Owner ) ) as Owner : null;
			}
		}

		#endregion // Owner

		#endregion Other Properties

		#region Other Methods

		#region InitAppearance

		/// <summary>
		/// See base class for more info.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The role state is passed along so that pressed and hot-tracked appearances can be
			// resolved.
			Infragistics.Win.AppStyling.RoleState roleState = this.RoleState;
			UltraTimelineView timelineView = this.Control as UltraTimelineView;
			Owner owner = this.Owner;
			timelineView.AppearanceManager.ResolveActivityScrollButtonAppearance( owner, this.Direction, ref appearance, ref requestedProps, roleState );
		}

		#endregion // InitAppearance

		#region RoleState

		private Infragistics.Win.AppStyling.RoleState RoleState
		{
			get
			{
				// The flags are OR-ed together, so pressed and hot-tracked can both be set at
				// once.
				Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;

				if ( this.IsMouseDownAndOver )
					roleState |= Infragistics.Win.AppStyling.RoleState.Pressed;
				if ( this.IsMouseOver )
					roleState |= Infragistics.Win.AppStyling.RoleState.HotTracked;
					
				return roleState;
			}
		}

		#endregion // RoleState

		#region PositionChildElements

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The old children are kept aside so an existing ImageUIElement can be pulled out and
			// reused; only the elements added below end up in ChildElements.
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraTimelineView timelineView = this.Control as UltraTimelineView;
			Rectangle rect = this.RectInsideBorders;

			AppearanceData appearance = new AppearanceData( );
			// Only the image matters for positioning; ForeColor is requested alongside it.
			AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.Image;

			// Pass the RoleState from here as well.
			// 
			this.InitAppearance( ref appearance, ref flags );

			// Only an actual Image instance produces a child; otherwise the button has no children
			// and DrawForeground draws the triangle instead.
			Image image = appearance.Image as Image;

			if( null != image )
			{
				ImageUIElement imageElement = UIElement.ExtractExistingElement( oldChildElements, typeof( ImageUIElement ), true ) as ImageUIElement;

				if ( null == imageElement )
					imageElement = new ImageUIElement( this, image );
				else
					imageElement.Image = image;

				// Scales only when the image is larger than the area in either dimension: a 16x16
				// image in a 10x10 area is scaled, while an 8x8 image is drawn centered at its
				// natural size.
				imageElement.Scaled = ( image.Width > rect.Width ) || ( image.Height > rect.Height );
				imageElement.CenterImage = true;
				// Clearing ColorMaps keeps a reused element from carrying over any earlier color
				// mapping.
				imageElement.ColorMaps = null;
				imageElement.Rect = rect;
				this.ChildElements.Add( imageElement );
			}
					
		}

		#endregion // PositionChildElements

		#region OnClick

		/// <summary>
		/// Overridden. Scrolls up or down in TimelineView proportionally to how much space was pressed.
		/// </summary>
		protected override void OnClick( )
		{
			UltraTimelineView timelineView = this.Control as UltraTimelineView;

			Owner owner = this.Owner;

			// Consolidated core API functionality into helper method.
			// 
			bool scrolled = timelineView.ActivityScrollButtonClickHelper( owner, this.Direction, Win.UIActionNotification.UIAction.Click );
			// The base click runs only when the helper reports that nothing was scrolled.
			if ( ! scrolled )
				base.OnClick( );
		}

		#endregion // OnClick

		#region OnMouseEnter

		/// <summary>
		/// Overridden. Invokes base class.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			// Hovering changes the role state, so the children are repositioned (the image is
			// resolved again) and the triangle colors are repainted.
			this.DirtyChildElements( false );
			this.Invalidate( false );

			base.OnMouseEnter( );
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Overridden. Invokes base class.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			// Same as on enter: the hot-tracked state ends, so the image and colors are resolved
			// again.
			this.DirtyChildElements( false );
			this.Invalidate( false );

			base.OnMouseLeave( );
		}

		#endregion // OnMouseLeave

		#region OnButtonStateChange

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void OnButtonStateChange( )
		{
			// A pressed-state change alters RoleState, so the child image and the triangle are
			// refreshed.
			this.DirtyChildElements( false );
			this.Invalidate( false );

			base.OnButtonStateChange( );
		}

		#endregion // OnButtonStateChange

		#region DrawForeground

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Graphics g = drawParams.Graphics;

			// The points are worked out from the current rect on every paint.
			Point[] points = this.Points; // Array of Point structures that constitute a triangle.

			AppearanceData appearance = new AppearanceData();

			// Pass the RoleState from here as well.
			// 
			AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor | AppearancePropFlags.ForeColor | AppearancePropFlags.Image;
			this.InitAppearance( ref appearance, ref requestedProps );

			// When an image is resolved, the child ImageUIElement built in PositionChildElements
			// shows it, so no triangle is drawn.
			if ( appearance.Image is Image )
			{
				// Image is drawn in child elements.
				// 
				base.DrawForeground( ref drawParams );
			}
			else
			{
				Color borderColor = appearance.BorderColor;
				Color fillColor = appearance.ForeColor;

				// The old smoothing mode is restored in the finally block, so the shared Graphics
				// is not left antialiased even if drawing throws.
				SmoothingMode oldsm = g.SmoothingMode;
				try
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;

					// An empty border color skips the outline, and an empty fore color skips the
					// fill, so either part can be left out.
					if ( ! borderColor.IsEmpty )
					{
						using ( Pen pen = new Pen( borderColor ) )
						{
							g.DrawLine( pen, points[0], points[1] );
							g.DrawLine( pen, points[1], points[2] );
							g.DrawLine( pen, points[2], points[0] );
						}
					}

					if ( !fillColor.IsEmpty )
					{
						using ( Brush brush = new SolidBrush( fillColor ) )
						{
							g.FillPolygon( brush, points );
						}
					}
				}
				finally
				{
					g.SmoothingMode = oldsm;
				}
			}			
		}

		#endregion // DrawForeground

		#region Points

		private Point[] Points
		{
			get
			{				
				Rectangle border = this.RectInsideBorders;
				// Shrinks by 2 pixels on each side horizontally and 3 vertically; a 12x12 area
				// becomes 8 wide and 6 tall.
				border.Inflate( -2, -3 );

				// Integer midpoint of the shrunk area; only its X is used, for the apex.
				Point midPoint = new Point( border.Left + border.Width / 2, border.Top + border.Height / 2 );
				Point[] triangle = new Point[3];

				// Only Up and Down fill the array; any other direction leaves all three points at
				// (0,0).
				switch ( this.Direction )
				{
					case ScrollButton.Up: // First point of the triangle is the top point.
						// With border Left 2, Top 3, Width 8 and Height 6, Up gives apex (6,3) and
						// base corners (2,8) and (10,8); Bottom - 1 is used because Bottom is
						// exclusive.
						triangle[0] = new Point( midPoint.X, border.Top );
						triangle[1] = new Point( border.Left, border.Bottom - 1 );
						triangle[2] = new Point( border.Right, border.Bottom - 1 );
						break;
					case ScrollButton.Down: // First point of the triangle is the bottom point.
						// Down mirrors Up: the apex is on the last row and the base runs along
						// Top.
						triangle[0] = new Point( midPoint.X, border.Bottom - 1 );
						triangle[1] = new Point( border.Left, border.Top );
						triangle[2] = new Point( border.Right, border.Top );
						break;
				}

				return triangle;
			}
		}

		#endregion // Points

		#region ToolTipItem

		ToolTipInfo IToolTipItem.GetToolTipInfo( System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
		{
			UltraTimelineView timelineView = this.Control as UltraTimelineView;
			// Both directions use the same resource text.
			string text = Shared.SR.GetString( "ActivityScrollButtonUIElement_ToolTipText" );
			// The view's tooltip settings are applied to the default info through ref, and that
			// info is then returned.
			UltraTimelineView.ConfigureToolTipInfo( timelineView, ref toolTipInfoDefault, text );
			return toolTipInfoDefault;
		}

		#endregion // ToolTipItem

		#endregion // Other Methods

		#region Static Fields

		/// <summary>
		/// Default size of the scroll button elements.
		/// </summary>
		public static Size ElementSize = new Size( 12, 12 );

		#endregion // Static Fields

		#region Constants

		/// <summary>
		/// Padding around the scroll button element.
		/// </summary>
		public static Size ElementPadding = new Size( 1, 1 );

		#endregion // Constants

		#region Accessibility

		/// <summary>
		/// Overridden. Returns ActivityScrollButtonAccessibleObject.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// What is cached is the wrapper's AccessibleObject, not the wrapper itself.
				if ( null == this.accessibleObject )
					this.accessibleObject = new ActivityScrollButtonAccessibleObject( this ).AccessibleObject;

				return this.accessibleObject;
			}
		}
		#endregion // Accessibility

		#region UIRole

		/// <summary>
		/// Overridden. Returns the UIRole of the assigned UltraTimelineViewAppStyling.Role.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraTimelineView timelineView = this.Control as UltraTimelineView;

				if ( timelineView != null )
				{
					UltraTimelineViewRole uiRole = timelineView.ComponentRole as UltraTimelineViewRole;
					// Any direction other than Down maps to the scroll-up role.
					TimelineViewApplicationStylingRole theRole = this.direction == ScrollButton.Down ?
						TimelineViewApplicationStylingRole.ScrollDownButtonElement : TimelineViewApplicationStylingRole.ScrollUpButtonElement;

					// Null when the view has no timeline role assigned.
					return uiRole == null ? null : uiRole.GetRole( theRole );
				}
				

				return null;
			}
		}

		#endregion // UIRole

		#region ActivityScrollButtonAccessibleObject

		/// <summary>
		/// Wraps ActivityScrollButtonUIElement accessibility object.
		/// </summary>
		public class ActivityScrollButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Variables

			private ActivityScrollButtonUIElement element;

			#endregion // Member Variables

			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="element"></param>
			public ActivityScrollButtonAccessibleObject( ActivityScrollButtonUIElement element )
			{
				if ( null == element )
					throw new ArgumentNullException( "element" );

				this.element = element;
			}

			#endregion Constructor

			#region Bounds

			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UltraTimelineView timelineView = this.element.Control as UltraTimelineView;
					// An empty rectangle is returned until the window exists, so the screen
					// conversion is only attempted with a created handle.
					if ( null == timelineView || !timelineView.IsHandleCreated )
						return new Rectangle( );

					// ClipRect, the visible part of the element, is converted to screen
					// coordinates.
					return timelineView.RectangleToScreen( element.ClipRect );
				}
			}

			#endregion // Bounds

			#region DefaultAction

			public override string DefaultAction
			{
				get
				{
					ScrollButton direction = this.element.Direction;
					// The direction's enum name is supplied as the argument to the format string.
					return Shared.SR.GetString( "ActivityScrollButtonAccessibleObject_DefaultAction", direction.ToString() );
				}
			}

			#endregion // DefaultAction

			#region DoDefaultAction

			public override void DoDefaultAction()
			{
				UltraTimelineView timelineView = this.element.Control as UltraTimelineView;
				if ( null != timelineView )
					timelineView.ActivityScrollButtonClickHelper( this.element.Owner, this.element.Direction, Win.UIActionNotification.UIAction.DefaultAction );
			}

			#endregion // DoDefaultAction

			#region Name

			public override string Name
			{
				get
				{
					return Shared.SR.GetString( "ActivityScrollButtonAccessibleObject_Name" );
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name

			#region Description

			public override string Description
			{
				get
				{
					return Shared.SR.GetString( "ActivityScrollButtonAccessibleObject_Description" );
				}
			}

			#endregion // Description

			#region Navigate
			
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				UltraTimelineView timelineView = this.element.Control as UltraTimelineView;
				if ( null == timelineView )
					return base.Navigate( navdir );

				// Navigation is handed to the view's accessible object manager with the Owner
				// target type.
				return timelineView.AccessibleObjectManager.GetNavigationTarget( this.element, navdir,
					Infragistics.Win.UltraWinSchedule.TimelineView.Section508.NavigationTargetType.Owner );
			}

			#endregion // Navigate

			#region Role

			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.PushButton;
				}
			}
			
			#endregion // Role

			#region State

			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					System.Windows.Forms.AccessibleStates state = base.State;

					UIElementButtonState buttonState = this.element.ButtonState;
					// Each button state flag is tested separately, so HotTracked and Pressed can
					// both be reported.
					if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
						state |= System.Windows.Forms.AccessibleStates.HotTracked;
					if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
						state |= System.Windows.Forms.AccessibleStates.Pressed;

					return state;
				}
			}

			#endregion // State

			#region Value

			public override string Value
			{
				get
				{
					// Value mirrors Name: the setter goes through Name to the base, while the
					// getter still returns the resource string.
					return this.Name;
				}
				set
				{
					this.Name = value;
				}
			}
			
			#endregion // Value

			#region GetChild
			
			/// <summary>
			/// Returns accessible child by its index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetChild( int index )
			{
				// The button is an accessible leaf, so there is no child at any index.
				return null;
			}

			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of accessible children.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				return 0;
			}
			
			#endregion // GetChildCount

			#region GetMarshalingControl

			/// <summary>
			/// Returns the control to use for marshalling (thread synchronization).
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				// Marshals calls to the control that hosts the element.
				return this.element.Control;
			}

			#endregion // GetMarshalingControl

			#region Parent
			
			/// <summary>
			/// Retrieves the parent of an accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					UltraTimelineView timelineView = this.element.Control as UltraTimelineView;
					// The parent reported is the view's own accessible object, or null when the
					// control is not a timeline view.
					return null == timelineView ? null : timelineView.AccessibilityObject;
				}
			} 
			#endregion // Parent			
		}
		#endregion // ActivityScrollButtonAccessibleObject
	}
	#endregion ActivityScrollButtonUIElement class
}
