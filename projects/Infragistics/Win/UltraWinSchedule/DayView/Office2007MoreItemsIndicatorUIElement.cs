using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// Displays an Office2007 style More Items indicator.
    /// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This type is part of a large platform that is designed for extensibility, and consequently comes with a rich API.")]
	public class Office2007MoreItemsIndicatorUIElement : UIElement
	{
		#region Nested Class - Office2007MoreItemsIndicatorUIElementAccessibleObject

		internal class Office2007MoreItemsIndicatorUIElementAccessibleObject : UIElementAccessibleObject
		{
			#region Member fields

			private Office2007MoreItemsIndicatorUIElement element;

			#endregion // Member fields

			#region Constructor

			public Office2007MoreItemsIndicatorUIElementAccessibleObject(Office2007MoreItemsIndicatorUIElement element,
				AccessibleRole role, string name, string description)
				: base(element, role, name, description)
			{
				if (element == null)
					throw new ArgumentNullException("element");

				this.element = element;
			}

			#endregion // Constructor

			#region Base methods and properties

			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			/// <summary>
			/// Returns the number of children of this accessible object
			/// </summary>
			public override int GetChildCount()
			{
				return 0;
			}

			public override AccessibleObject GetFocused()
			{
				return null;
			}

			public override AccessibleObject GetSelected()
			{
				return null;
			}

			public override AccessibleObject Parent
			{
				get
				{
					UltraDayView dayView = element.Control as UltraDayView;
					DayUIElement dayElement = element.GetAncestor(typeof(DayUIElement)) as DayUIElement;

					// Falls back to the control's accessibility object when the indicator is not
					// inside a day element.
					return dayElement == null ? dayView.AccessibilityObject : dayElement.AccessibilityInstance;
				}
			}

			public override void Select(AccessibleSelection flags)
			{
			}

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					UltraDayView dayView = element.Control as UltraDayView;
					if (dayView == null)
						return state;

					if (!dayView.Visible)
						state |= AccessibleStates.Invisible;

					// Empty bounds are reported as offscreen.
					if (this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					// logically its parent is up or down
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
						return this.Parent;
				}

				return null;
			}

			public override string DefaultAction
			{
				get
				{
					string s = SR.GetString("Office2007MoreItemsIndicatorAccessibleObject_DefaultAction");
					return s;
				}
			}

			public override void DoDefaultAction()
			{
				// Runs the same click handler as a mouse click.
				element.ScheduleControl.OnOffice2007MoreItemsIndicatorClick(element);
			}

			#endregion // Base methods and properties
		}

		#endregion // Nested Class - Office2007MoreItemsIndicatorUIElementAccessibleObject

		#region Member Variables/Properties

		public static Size elementSize = new Size(13, 9);

		public static Size defaultPadding = new Size(5, 4);

		public static Color defaultBackColorNormal = Color.FromArgb(190, 190, 190);
		public static Color defaultBackColorHotTracking = Color.FromArgb(247, 190, 87);
		public static Color defaultBorderColor = Color.White;

		/// <summary>
		/// Static, so only one indicator across all controls is hot tracked at once.
		/// </summary>
		private static Office2007MoreItemsIndicatorUIElement hotTrackingElement = null;

		private UltraScheduleControlBase scheduleControl;
		private bool up;
		private RoleState appStylingAppearances;
		private Office2007MoreItemsIndicatorUIElementAccessibleObject accessibleInstance;
		private DateTime date = DateTime.MinValue;

		#endregion // Member Variables/Properties

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="Office2007MoreItemsIndicatorUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public Office2007MoreItemsIndicatorUIElement(UIElement parent, bool up, DateTime date)
			: base(parent)
		{
			this.Initialize(up, date);
		}

		/// <summary>
		/// Called when the element is initialized or an existing one is recycled.
		/// </summary>
		public void Initialize(bool up, DateTime date)
		{
			// Cleared so a recycled element rebuilds its accessible name from the new direction
			// and date.
			this.accessibleInstance = null;
			this.up = up;
			this.date = date;
			this.appStylingAppearances = RoleState.Default;

			// check if the control has any style present
			UltraScheduleControlRoleBase role = this.ScheduleControl.ScheduleControlRole;
			ResolutionOrderInfo orderInfo = role != null ? role.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
			// Styling is checked only when the resolution order uses styles at all; otherwise the
			// default colors are used.
			if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
			{
				if (ApplicationStylingUtilities.HasAppearance(this.UIRole, RoleState.Normal))
				{
					this.appStylingAppearances |= RoleState.Normal;
				}
				if (ApplicationStylingUtilities.HasAppearance(this.UIRole, RoleState.MouseOver))
				{
					this.appStylingAppearances |= RoleState.MouseOver;
				}
			}
		}

		#endregion // Constructor

		#region Base Methods

		/// <summary>
		/// Gets scheduleControl value.
		/// </summary>
		private UltraScheduleControlBase ScheduleControl
		{
			get
			{
				if (this.scheduleControl == null)
				{
					this.scheduleControl = this.Control as UltraScheduleControlBase;
				}
				return this.scheduleControl;
			}
		}

		#region Up/Down added

		/// <summary>
		/// Indicates if the element is the up direction more items indicator
		/// </summary>
		public bool Up { get { return this.up; } }

		/// <summary>
		/// Indicates if the element is the down direction more items indicator
		/// </summary>
		public bool Down { get { return !this.Up; } }

		#endregion //Up/Down added

		/// <summary>
		/// Returns the Date this element is associated with.
		/// </summary>
		public DateTime Date { get { return this.date; } }

		/// <summary>
		/// Returns the Owner this element is associated with.
		/// </summary>
		public Owner Owner { get { return this.GetContext(typeof(Owner)) as Owner; } }

		private Point[] Points
		{
			get
			{
				Rectangle rectInsideBorders = this.RectInsideBorders;

				Point[] points = new Point[3];

				if (this.up)
				{
					// Up arrow: base along the bottom, apex at top center. Right and Bottom are
					// exclusive, hence the -1.
					points[0] = new Point(rectInsideBorders.Left, rectInsideBorders.Bottom - 1);
					points[1] = new Point(rectInsideBorders.Left + rectInsideBorders.Width / 2, rectInsideBorders.Top);
					points[2] = new Point(rectInsideBorders.Right - 1, rectInsideBorders.Bottom - 1);
				}
				else
				{
					points[0] = new Point(rectInsideBorders.Left, rectInsideBorders.Top);
					points[1] = new Point(rectInsideBorders.Left + rectInsideBorders.Width / 2, rectInsideBorders.Bottom - 1);
					points[2] = new Point(rectInsideBorders.Right - 1, rectInsideBorders.Top);
				}

				return points;
			}
		}

		/// <summary>
		/// Indicates if the mouse is over the element.
		/// </summary>
		public bool IsHotTracking
		{
			get
			{
				// Shared static reference, so entering another indicator takes hot tracking away
				// from this one.
				return Office2007MoreItemsIndicatorUIElement.hotTrackingElement == this;
			}
		}

		/// <summary>
		/// Called when the mouse enters that element's rectangle
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			Office2007MoreItemsIndicatorUIElement.hotTrackingElement = this;

			this.OnHotTrackingStateChange(true);
		}

		/// <summary>
		/// Called when the mouse leaves the element
		/// </summary>
		protected override void OnMouseLeave()
		{
			// The static reference is cleared before the base call and the repaint, so the repaint
			// sees this element as not hot tracking.
			Office2007MoreItemsIndicatorUIElement.hotTrackingElement = null;
			base.OnMouseLeave();

			this.OnHotTrackingStateChange(false);

			// Call back on scheduleControl when MouseLeave event happens
			this.ScheduleControl.OnOffice2007MoreItemsIndicatorMouseLeave(this);
		}

		/// <summary>
		/// Called when the mouse stays within the element for a certain amount of time.
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			// Call back on scheduleControl when MouseHover event happens
			this.ScheduleControl.OnOffice2007MoreItemsIndicatorMouseHover(this);
		}

		/// <summary>
		/// Returns true if this element needs the OnMouseHover called for it.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Called when a mouse click occurs over the element.
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();

			// Call back on scheduleControl when Click event happens
			this.ScheduleControl.OnOffice2007MoreItemsIndicatorClick(this);
		}

		#region DrawBackColor

		/// <summary>
		/// Draws the background for this element. Derived elements can override this method to perform
		/// custom drawing of the background.
		/// </summary>
		/// <param name="drawParams">Object that contains parameters for drawing this element and its children.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;
			Point[] points = this.Points;

			// get colors
			Color backColor = this.BackColorResolved;

			// Draw a triangle
			using (Brush brush = new SolidBrush(backColor))
			{
				graphics.FillPolygon(brush, points);
			}
		}

		#endregion //DrawBackColor

		#region DrawForeground

		/// <summary>
		/// Draws the foreground of this element.
		/// </summary>
		/// <param name="drawParams">Object that contains parameters for drawing this element and its children.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;
			Point[] points = this.Points;

			Color borderColor = this.BorderColorResolved;

			SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
			try
			{
				// Antialiasing is applied only to the outline; the old mode is restored even if
				// drawing throws.
				graphics.SmoothingMode = SmoothingMode.AntiAlias;

				using (Pen pen = new Pen(borderColor))
				{
					graphics.DrawLine(pen, points[0], points[1]);
					graphics.DrawLine(pen, points[1], points[2]);
					graphics.DrawLine(pen, points[2], points[0]);
				}
			}
			finally
			{
				graphics.SmoothingMode = oldSmoothingMode;
			}
		}

		#endregion //DrawForeground

		#region Contains

		/// <summary>
		/// Indicates whether a point is in the element's clipping area.
		/// </summary>
		/// <param name="point">A client coordinate.</param>
		/// <param name="ignoreClipping">If true ignore any clipping when doing the hit test</param>
		/// <returns>True if the element was found to contain the point; false otherwise.</returns>
		public override bool Contains(Point point, bool ignoreClipping)
		{
			#region AppStyling
			// With a styled image the whole rect hits, so an image shaped unlike the triangle
			// still gets clicks and tooltips.
			if (this.appStylingAppearances != RoleState.Default)
			{
				Image image = null;

				// The image is used as the defining factor in determining 
				// whether the mouse is over this item to allow for
				// irregular/non-rectangular images. With the right angle 
				// triangle calculation below, a custom background image 
				// without the stripe along that area would keep tool tips 
				// and other actions from being triggered.
				//
				if (this.HasImage(this.IsHotTracking, out image))
				{
					return base.Contains(point, ignoreClipping);
				}
			}
			#endregion //AppStyling
			// Hit test uses the full Rect, borders included, despite the variable name.
			Rectangle rectInsideBorders = this.Rect;

			if (!rectInsideBorders.Contains(point))
				return false;
			
			// Compare the y offset based on the x offset by the ratio of the total height to the total width
			// For instance, if we assume the x is 13 and the y is 9. Then when the x is 1 it will mean the 
			// y must be less than 1 * (13/9) for it to be true. If the x is 5 then the y must be less than 
			// 5 * 13/9 and so on
			Point centerOffset = new Point(rectInsideBorders.Width / 2, rectInsideBorders.Height / 2);
			Point pointAdjusted = new Point(point.X - rectInsideBorders.X, point.Y - rectInsideBorders.Y);

			// account for flipping of y axis for up or down indicator
			if (this.Up)
			{
				// Up arrows flip Y so the apex is at Y=0 for both directions.
				pointAdjusted.Y = rectInsideBorders.Height - pointAdjusted.Y + 1;
			}

			// Use one side of the triangle knowing it's isosceles
			if (pointAdjusted.X > centerOffset.X)
				pointAdjusted.X = rectInsideBorders.Width - pointAdjusted.X + 1;

			//Now calculate using the ratio between the height and width vs. the x and y offsets
			double ratio = rectInsideBorders.Height / (double)centerOffset.X;
			// Example: 13x9 rect, center X 6, ratio 9/6 = 1.5. Point (2,2) gives 1.0 and hits;
			// (2,4) gives 2.0 and misses. At X 0 the divide gives infinity or NaN, which both
			// miss.
			double testOffset = (double)pointAdjusted.Y / pointAdjusted.X;

			return ratio > testOffset;
		}

		#endregion // Contains

		#region UIRole

		/// <summary>
		/// Returns the role associated with this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase sc = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase scRole = sc != null ? sc.ScheduleControlRole : null;

				ScheduleControlBaseApplicationStylingRole role = this.Up
					? ScheduleControlBaseApplicationStylingRole.MoreItemsIndicatorUp
					: ScheduleControlBaseApplicationStylingRole.MoreItemsIndicatorDown;

				// Unlike the plain indicator, a null role here throws with no assert first.
				return scRole.GetRole(role);
			}
		}

		#endregion // UIRole

		#region PositionChildElements

		/// <summary>
		/// Causes this container element to position its child elements
		/// using the metrics associated with this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection collection = base.ChildElements;

			// Children are rebuilt on every pass; without a styled image there are none and the
			// triangle is drawn directly.
			this.childElementsCollection = null;

			Image image = null;

			// Since we are not blitting or anything, we need to create a child element
			// for the image and assign it the image.
			//
			if (this.appStylingAppearances == RoleState.Default || 
				!this.HasImage(this.IsHotTracking, out image))
				return;

			ImageUIElement imageElement = UIElement.ExtractExistingElement(collection, typeof(ImageUIElement), true) as ImageUIElement;

			if (imageElement == null)
				imageElement = new ImageUIElement(this, image);
			else
				imageElement.Image = image;

			Rectangle bounds = this.RectInsideBorders;
			// The image is scaled only when its size differs from the bounds.
			imageElement.Scaled = image.Width != bounds.Width || image.Height != bounds.Height;
			imageElement.Rect = bounds;

			this.ChildElements.Add(imageElement);
		}

		#endregion //PositionChildElements

		#region OnHotTrackingStateChange

		private void OnHotTrackingStateChange(bool isHotTracking)
		{
			if (this.appStylingAppearances == RoleState.Default)
			{
				this.Invalidate();
				return;
			}

			Image image = null;
			
			// A styled image is a child element, so children are dirtied to swap it; otherwise
			// only a repaint is needed.
			if (this.HasImage(this.IsHotTracking, out image))
			{
				// since we are repositioning the image we'll need to dirty the child elements
				this.DirtyChildElements();
			}
			else
				this.Invalidate();
		}
		#endregion //OnHotTrackingStateChange

		#region HasImage

		private bool HasImage(bool isHotTracking, out Image image)
		{
			image = null;

			if (this.appStylingAppearances == RoleState.Default)
				return false;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			RoleState state = isHotTracking ? RoleState.MouseOver : RoleState.Normal;
			ApplicationStylingUtilities.ResolveAppearance(this.UIRole, state, ref appearance, ref requestedProps);

			image = appearance.GetImage(null);
			return null != image;
		}
		#endregion //HasImage

		#region BackColorResolved

		/// <summary>
		/// Returns the background color based on whether the mouse hand is over an element and what appearance is currently in effect on the control
		/// </summary>
		private Color BackColorResolved
		{
			get
			{
				bool isHotTracking = this.IsHotTracking;
				RoleState state = isHotTracking ? RoleState.MouseOver : RoleState.Normal;
				Color colorResult = Color.Empty;

				// Styled color is used only if this state was found to have a styled appearance at
				// Initialize.
				if ((this.appStylingAppearances & state) == state)
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;
					ApplicationStylingUtilities.ResolveAppearance(this.UIRole, state, ref appearance, ref requestedProps);

					colorResult = appearance.BackColor;
				}
				if (colorResult.IsEmpty)
				{
					colorResult = isHotTracking ? Office2007MoreItemsIndicatorUIElement.defaultBackColorHotTracking : Office2007MoreItemsIndicatorUIElement.defaultBackColorNormal;
				}

				return colorResult;
			}
		}

		#endregion //BackColorResolved

		#region BorderColorResolved

		/// <summary>
		/// Returns the border color based on whether the mouse hand is over an element and what appearance is currently in effect on the control
		/// </summary>
		private Color BorderColorResolved
		{
			get
			{
				bool isHotTracking = this.IsHotTracking;
				RoleState state = isHotTracking ? RoleState.MouseOver : RoleState.Normal;
				Color colorResult = Color.Empty;

				if ((this.appStylingAppearances & state) == state)
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor | AppearancePropFlags.ForeColor;
					ApplicationStylingUtilities.ResolveAppearance(this.UIRole, state, ref appearance, ref requestedProps);

					colorResult = appearance.BorderColor;
					// Falls back to the styled fore color, then to white.
					if (colorResult.IsEmpty)
					{
						colorResult = appearance.ForeColor;
					}
				}
				if (colorResult.IsEmpty)
				{
					colorResult = Office2007MoreItemsIndicatorUIElement.defaultBorderColor;
				}

				return colorResult;
			}
		}

		#endregion //BorderColorResolved

		#region AccessibilityInstance

		/// <summary>
		/// Returns the accessibility instance for this element
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleInstance == null)
				{
					AccessibleRole role = UltraDayView.DayViewAccessibleObject.AccessibleRole_Office2007MoreItemsIndicatorUIElement;

					string name = SR.GetString("Office2007MoreItemsIndicatorAccessibleObject_DisplayName");

					// Get the date of this element
					object objDate = this.GetContext(typeof(DateTime));
					// Date comes from the element context, not the date field; with no context the
					// date is left out of the name.
					string date = (objDate != null) ? ((DateTime)objDate).ToShortDateString() : string.Empty;

					// Get the direction of this element
					string strDirection = this.Up
						? SR.GetString("Office2007MoreItemsIndicatorAccessibleObject_Up")
						: SR.GetString("Office2007MoreItemsIndicatorAccessibleObject_Down");

					string description = (date.Length > 0)
						? string.Format("{0} ({1}) {2}", name, strDirection, date)
						: name;

					// Built once and cached until Initialize clears it.
					this.accessibleInstance = new Office2007MoreItemsIndicatorUIElementAccessibleObject(this,
						role, description, description);
				}

				return this.accessibleInstance.AccessibleObject;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the element can ever return an object
		/// whose AccessibleObject.Role is ScrollButton. This property is used 
		/// internally by the EmbeddableUIElementBase class to determine whether 
		/// or not to repost the mouse event it receives so that 
		/// the parent UIElement has a change to process it.
		/// Returns whether this is an accessible object
		/// </summary>
		public override bool IsAccessibleElement { get { return true; } }

		#endregion //AccessibilityInstance

		#endregion //Base Methods
	}
}
