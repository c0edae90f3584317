namespace Infragistics.Win.UltraWinSchedule.DayView
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Design;
	using Infragistics.Win.AppStyling.Runtime;
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win.UltraWinSchedule;
	using ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle;
	using System.Runtime.CompilerServices;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// A class representing an all-day event scroll button in the <see cref="UltraDayView"/>.
	/// </summary>
	public class AllDayEventAreaScrollButtonUIElement : UIElement
	{
		#region Private Members

		private Owner owner;
		private bool up;
		private System.DateTime date = DateTime.MinValue;

		// control-specific app styling roles
		private Infragistics.Win.AppStyling.RoleState appStylingAppearances;

		#endregion //Private Members

		#region Constructor
		
		/// <summary>
		/// Initializes a new <see cref="AllDayEventAreaScrollButtonUIElement"/>.
		/// </summary>
		/// <param name="parent">Owning UIElement</param>
		/// <param name="up">True for the "scroll up" button, False for the "scroll down" button in the all-day event area.</param>
		/// <param name="owner">The owner displayed in the associated day or week view.</param>
		/// <param name="date">The date of the first (left-most) day displayed on the associated day or week view.</param>
		public AllDayEventAreaScrollButtonUIElement(UIElement parent, bool up, Owner owner, System.DateTime date): base(parent)
		{
			// Creation and recycling share Initialize, so a reused element gets the same state as
			// a new one.
			this.Initialize(up, owner, date);
		}

		/// <summary>
		/// Re-initializes a recycled instance.
		/// </summary>
		/// <param name="up">True for the "scroll up" button, False for the "scroll down" button in the all-day event area.</param>
		/// <param name="owner">The owner displayed in the associated day or week view.</param>
		/// <param name="date">The date of the first (left-most) day displayed on the associated day or week view.</param>
		public void Initialize(bool up, Owner owner, System.DateTime date)
		{
			this.up = up;
			this.owner = owner;
			// Only the day part is kept; any time-of-day portion of the passed date is discarded.
			this.date = date.Date;

			// The styling flags are rebuilt from zero on every initialize, so a recycled element
			// does not keep flags from a previous role or style.
			this.appStylingAppearances = 0;

			UltraScheduleControlRoleBase scheduleControlRole = this.DayView.ScheduleControlRole;
			// Without a schedule control role, ApplicationThenControl is assumed, so app styling
			// is still consulted.
			ResolutionOrderInfo info = scheduleControlRole != null ? scheduleControlRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(Infragistics.Win.AppStyling.ResolutionOrder.ApplicationThenControl);
			
			if ( info.UseStyleBefore || info.UseStyleAfter)
			{
				if (ApplicationStylingUtilities.HasAppearance(this.UIRole, Infragistics.Win.AppStyling.RoleState.Normal))
				{
					this.appStylingAppearances |= Infragistics.Win.AppStyling.RoleState.Normal;
				}
				if (ApplicationStylingUtilities.HasAppearance(this.UIRole, Infragistics.Win.AppStyling.RoleState.MouseOver))
				{
					this.appStylingAppearances |= Infragistics.Win.AppStyling.RoleState.MouseOver;
				}
			}
		}

		#endregion // Constructor

		#region Base class overrides

		/// <summary>
		/// Invoked when the mouse cursor moves over the UIElement.
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();
			// hotTrackingElement is static, so at most one scroll button across all views counts
			// as hot-tracked at a time; entering one button takes the state from any other.
			hotTrackingElement = this;
			this.OnHotTrackingStateChange(true);
		}

		/// <summary>
		/// Invoked when the mouse cursor leaves the UIElement.
		/// </summary>
		protected override void OnMouseLeave()
		{
			// The static is cleared before the repaint, so IsHotTracking is already false when
			// colors and images are resolved for the redraw.
			hotTrackingElement = null;
			base.OnMouseLeave();
			this.OnHotTrackingStateChange(false);

			AllDayEventAreaScrollManager manager = this.ScrollManager;
			if (manager != null)
				manager.OnScrollButtonMouseLeave(this);
		}

		/// <summary>
		/// Invoked after the mouse hovers over the UIElement.
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			AllDayEventAreaScrollManager manager = this.ScrollManager;
			if (manager != null)
				manager.OnScrollButtonMouseHover(this);
		}

		/// <summary>
		/// Gets a value that indicates whether the element should be notified when primitives exposed by this element are hot tracked using OnNotification method.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		/// <summary>
		/// Forwards clicks to the scroll manager.
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();

			// Unlike the hover and leave handlers, this path assumes DayView is non-null.
			this.DayView.AllDayEventManager.ScrollManager.OnScrollButtonClick(this);
		}

		/// <summary>
		/// Draws the <see cref="UIElement.BackColor"/> of this button.
		/// </summary>
		/// <param name="drawParams">Parameters and services that may be used during drawing.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;
			Point[] points = this.Points;
			Color color = this.BackColorResolved;
			using (Brush brush = new SolidBrush(color))
			{
				graphics.FillPolygon(brush, points);
			}
		}

		/// <summary>
		/// Draws the border of the arrow.
		/// </summary>
		/// <param name="drawParams">Details about the draw</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;
			Point[] points = this.Points;
			Color color = this.BorderColorResolved;

			SmoothingMode oldSmoothingMode = graphics.SmoothingMode;

			try
			{
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				using (Pen p = new Pen(color))
				{
					graphics.DrawLine(p, points[0], points[1]);
					graphics.DrawLine(p, points[1], points[2]);
					graphics.DrawLine(p, points[2], points[0]);
				}
			}
			finally
			{
				graphics.SmoothingMode = oldSmoothingMode;
			}

		}

		/// <summary>
		/// Determines whether the specified point lies within the arrow of this button.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <param name="ignoreClipping">True to ignore clipping.</param>
		/// <returns>True if the point lies within the button.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Draws point in proper direction.")]
        public override bool Contains(Point point, bool ignoreClipping)
		{
			// When an app-styled image is shown, hit testing uses the whole rectangle instead of
			// the arrow shape.
			if (this.appStylingAppearances != 0)
			{
				Image image;
				if (this.HasImage(this.IsHotTracking, out image))
					return base.Contains(point, ignoreClipping);
			}

			Rectangle rect = this.Rect;

			if (!rect.Contains(point))
				return false;

			// Coordinates are taken relative to the element. Up buttons are flipped vertically and
			// points right of center are mirrored, so a single test against the left half of a
			// downward arrow covers every case.
			Point origin = new Point(rect.Width / 2, rect.Height / 2);
			Point pos = new Point(point.X - rect.X, point.Y - rect.Y);
			Point calc = pos;

			if (this.Up)
				calc.Y = rect.Height - calc.Y + 1;

			if (calc.X > origin.X)
				calc.X = rect.Width - calc.X + 1;

			// For example, with a 13x9 rectangle the origin X is 6 and the slope is 1.5; a point
			// at calc (3,4) has a ratio of about 1.33, so it lies inside the arrow.
			double slope = (double)rect.Height / origin.X;
			double ptSlope = (double)calc.Y / calc.X;

			return slope > ptSlope;
		}
		
		/// <summary>
		/// Positions the child elements of the UIElement
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection original = this.ChildElements;
			// Clearing the collection first means that when there is no styling image, the button
			// ends up with no child elements and the arrow is drawn directly.
			this.childElementsCollection = null;

			Image image = null;
			if ( this.appStylingAppearances == 0
				|| !this.HasImage(this.IsHotTracking, out image) )
				return;

			ImageUIElement element = UIElement.ExtractExistingElement(original, typeof(ImageUIElement), true) as ImageUIElement;
			if (null == element)
			{
				element = new ImageUIElement(this, image);
			}
			else
			{
				element.Image = image;
			}

			Rectangle rect = this.RectInsideBorders;
			// The image is marked as scaled only when its size differs from the area inside the
			// borders.
			element.Scaled = image.Width != rect.Width || image.Height != rect.Height;
			element.Rect = rect;
			base.ChildElements.Add(element);
		}

		#endregion // Base class overrides		

		#region Public Properties

		/// <summary>
		/// The bounding size of a scroll button.
		/// </summary>
		public static System.Drawing.Size ElementSize = new System.Drawing.Size(13,9);

		/// <summary>
		/// The internal padding between the left and right edges of the button and the rendered arrow
		/// </summary>
		public static System.Drawing.Size Padding = new System.Drawing.Size(5,4);

		#endregion Public Properties

		#region Private Properties

		/// <summary>
		/// Indicates if the mouse is currently directly over this element
		/// </summary>
		public bool IsHotTracking
		{
			get
			{
				return hotTrackingElement == this;
			}
		}

		/// <summary>
		/// Indicates whether this button scrolls up.
		/// </summary>
		public bool Up
		{
			get { return this.up; }
		}

		/// <summary>
		/// Indicates whether this button scrolls down.
		/// </summary>
		public bool Down
		{
			get { return !this.Up; }
		}

		/// <summary>
		/// Returns the date of the first (left-most) day displayed on the associated day or week view.
		/// </summary>
		public System.DateTime Date
		{
			get { return this.date; }
		}

		/// <summary>
		/// Gets the Owner of the associated day or week view.
		/// </summary>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// Vertices are a triangle inset by one pixel on the right and bottom edges, since
		/// Rectangle.Right and Bottom lie just outside the rectangle. The up arrow has its apex at
		/// the top center, the down arrow at the bottom center.
		/// </summary>
		private Point[] Points
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				Point[] points = new Point[3];

				if (up)
				{
					points[0] = new Point(
						rect.Left,
						rect.Bottom - 1);

					points[1] = new Point(
						rect.Left + rect.Width / 2,
						rect.Top);

					points[2] = new Point(
						rect.Right - 1,
						rect.Bottom - 1);
				}
				else
				{
					points[0] = new Point(
						rect.Left,
						rect.Top);

					points[1] = new Point(
						rect.Left + rect.Width / 2,
						rect.Bottom - 1);

					points[2] = new Point(
						rect.Right - 1,
						rect.Top);
				}

				return points;
			}
		}

		/// <summary>
		/// Returns an <see cref="ApplicationStylingRole"/> identifying the element being displayed in this area.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase role = control != null ? control.ScheduleControlRole : null;
				DayViewApplicationStylingRole dayViewUIRole = DayViewApplicationStylingRole.DayViewAllDayEventAreaScrollButton;
				return role != null ? role.GetRole((int)dayViewUIRole) : null;
			}
		}

		#endregion //Private Properties	

		#region Utility Properties

		internal UltraDayView DayView
		{
			get { return this.Control as UltraDayView; }
		}

		private AllDayEventAreaScrollManager ScrollManager
		{
			get
			{
				UltraDayView dayView = this.DayView;
				if (dayView == null)
					return null;

				return dayView.AllDayEventManager.ScrollManager;
			}
		}

		private static AllDayEventAreaScrollButtonUIElement hotTrackingElement = null;
		#endregion

		#region ApplicationStylingResolution
		private ViewStyle ViewStyle
		{
			get
			{
				UltraDayView dayView = this.DayView;
				return dayView == null ? ViewStyle.Standard : dayView.ViewStyleResolved;
			}
		}

		private Color BackColorResolved
		{
			get
			{
				bool isHotTracking = this.IsHotTracking;
				Infragistics.Win.AppStyling.RoleState state =  isHotTracking ? Infragistics.Win.AppStyling.RoleState.MouseOver : Infragistics.Win.AppStyling.RoleState.Normal;

				Color color = Color.Empty;
				// The styled color is used only when the role defines an appearance for the
				// current state; an empty result falls through to the view-style default.
				if ((this.appStylingAppearances & state) == state)
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;
					ApplicationStylingUtilities.ResolveAppearance(this.UIRole, state, ref appData, ref requestedProps);
					color = appData.BackColor;
				}

				if (color.IsEmpty)
					color = isHotTracking ? this.DefaultBackColorHotTracking : this.DefaultBackColorNormal;

				return color;
			}
		}

		private Color BorderColorResolved
		{
			get
			{
				bool isHotTracking = this.IsHotTracking;
				Infragistics.Win.AppStyling.RoleState state =  isHotTracking ? Infragistics.Win.AppStyling.RoleState.MouseOver : Infragistics.Win.AppStyling.RoleState.Normal;

				Color color = Color.Empty;
				if ((this.appStylingAppearances & state) == state)
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor|AppearancePropFlags.ForeColor;
					ApplicationStylingUtilities.ResolveAppearance(this.UIRole, state, ref appData, ref requestedProps);
					color = appData.BorderColor;
					// When no border color is resolved, the fore color is used as the border
					// color.
					if (color.IsEmpty)
						color = appData.ForeColor;
				}

				if (color.IsEmpty)
					color = this.DefaultBorderColor;

				return color;
			}
		}

		private Color DefaultBackColorNormal
		{
			get 
			{
				ViewStyle viewStyle = this.ViewStyle;
				switch (viewStyle)
				{
					case ViewStyle.Office2007:
						return defaultBackColorNormalOffice2007;

					default:
						return defaultBackColorNormal;
				}
			}
		}

		private Color DefaultBackColorHotTracking
		{
			get
			{
				ViewStyle viewStyle = this.ViewStyle;
				switch (viewStyle)
				{
					case ViewStyle.Office2007:
						return defaultBackColorHotTrackingOffice2007;

					default:
						// Outside the Office2007 style, hot tracking produces no color change.
						return this.DefaultBackColorNormal;
				}
			}
		}

		private static System.Drawing.Color defaultBackColorNormal = System.Drawing.SystemColors.ControlDarkDark;
		private static System.Drawing.Color defaultBorderColor = System.Drawing.Color.White;

		private static System.Drawing.Color defaultBackColorNormalOffice2007 = System.Drawing.Color.FromArgb( 190, 190, 190 );
		private static System.Drawing.Color defaultBackColorHotTrackingOffice2007 = System.Drawing.Color.FromArgb( 247, 190, 87 );

		private System.Drawing.Color DefaultBorderColor { get { return defaultBorderColor; } }
		#endregion // ApplicationStylingResolution

		#region Appearance Related Methods


		/// <summary>
		/// Called when mouse hover state is changed
		/// </summary>
		/// <param name="isHotTracking">True if the mouse is over this element.</param>
		private void OnHotTrackingStateChange(bool isHotTracking)
		{
			// simple behavior is to repaint
			if (this.appStylingAppearances == 0)
			{
				this.Invalidate();
				return;
			}

			// in this element's case, there is no area that a child element
			// could be dirtied without invalidating the parent, so just
			// dirty all and be done with it
			Image image = null;
			// When a styled image is shown, the child image element has to be rebuilt for the new
			// hover state, so the children are dirtied rather than only repainted.
			if (this.HasImage(this.IsHotTracking, out image))
			{
				this.DirtyChildElements();
				return;
			}

			// if there is no image, we don't need to repaint the children
			// since we didn't do anything for re-validating with children
			this.Invalidate();
		}

		private bool HasImage(bool isHotTracking, out Image image)
		{
			image = null;
			if ( this.appStylingAppearances == 0 )
				return false;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			Infragistics.Win.AppStyling.RoleState state =  isHotTracking ? Infragistics.Win.AppStyling.RoleState.MouseOver : Infragistics.Win.AppStyling.RoleState.Normal;
			ApplicationStylingUtilities.ResolveAppearance(this.UIRole, state, ref appData, ref requestedProps);
			// A null image means the role supplies none for this state, and the arrow polygon is
			// drawn instead.
			image = appData.GetImage(null);
			return null != image;
		}

		#endregion // Appearance Related Methods
	}
}
