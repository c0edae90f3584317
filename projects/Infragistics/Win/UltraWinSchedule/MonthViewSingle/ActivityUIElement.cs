using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Abstract base class for a MonthView activity.
	/// </summary>
	public abstract class ActivityUIElement : UIElement
	{
		#region Private Vars

		/// <summary>
		/// Cached on first use in ScheduleControl. It stays null if the Control is not a month
		/// view, and the callers then fail.
		/// </summary>
		private UltraMonthViewSingleBase scheduleControl;

		#endregion Private Vars

		#region Abstract Properties

		/// <summary>
		/// When overridden in a derived class, indicates whether we're currently selected or not.
		/// </summary>
		abstract protected internal bool Selected { get; }

		#endregion Abstract Properties

		#region Constructor

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="parent">Parent element</param>
		public ActivityUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region RoundedCorners

		/// <summary>
		/// Corners follow the border sides, so an open edge of a multi-day piece is drawn square.
		/// </summary>
		internal Corners RoundedCorners
		{
			get { return RoundedCornersFromBorderSides( this.BorderSides ); }
		}

		#endregion // RoundedCorners

		#region BorderSides
		/// <summary>
		/// Returns the Border3DSides to display for this appointment element. 
		/// Default implementation returns Border3DSides.All.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				Border3DSide bs = (Border3DSide.All);
				
				return bs;
			}
		}
		#endregion BorderSides

		#region Region

		/// <summary>
		/// Returns the region in which this element draws.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				#region Office2007 code
				if (this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007)
				{
					Rectangle rect = this.Rect;

					// A 4 px corner radius. This matches the Rounded4 border style used in
					// Office2007.
					return DrawUtility.CreateRoundedRegion(rect, 4, this.RoundedCorners);
				}
				#endregion //Office2007 code
				else
					return base.Region;
			}
		}

		#endregion // Region

		#region ClipSelf
		// Only want to clip in office2007 view style.
		protected override bool ClipSelf
		{
			get
			{
				return this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;
			}
		}
		#endregion //ClipSelf
		
		#region ScheduleControl
		/// <summary>
		/// Returns the UltraMonthViewSingle.
		/// </summary>
		protected UltraMonthViewSingleBase ScheduleControl
		{
			get
			{
				if (null == this.scheduleControl)
					this.scheduleControl = this.Control as UltraMonthViewSingleBase;

				return this.scheduleControl;
			}
		}
		#endregion ScheduleControl 

		#region BorderStyle
		/// <summary>
		/// Returns the border style for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				#region Office2007 code

				bool isOffice2007 = this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;
				bool isSelected = this.Selected;

				if (!isOffice2007)
					return Infragistics.Win.UIElementBorderStyle.Solid;
				else if (!isSelected)
					return UIElementBorderStyle.Rounded4;
				else
					return UIElementBorderStyle.Rounded4Thick;
				#endregion //Office2007 code
			}
		}
		#endregion BorderStyle

		#region RectInsideBorders
		/// <summary>
		/// Returns the Rect in which we will draw our content, taking into account our border sides and border style.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				// For the office2007 view style, we don't want to take the border style
				// into account since this is an extended border style.
				//
				bool isOffice2007 = this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;

				if (isOffice2007)
				{
					Rectangle rectWithoutBorderThickness = this.Rect;
					// The Office2007 rounded-corner padding is applied by Inflate, not by the
					// border width.
					rectWithoutBorderThickness.Inflate(ScheduleDrawUtility.OFFICE2007_ROUNDED_CORNER_PADDING);

					// the padding does not get clipped
					return rectWithoutBorderThickness;
				}

				return base.RectInsideBorders;
			}
		}
		#endregion RectInsideBorders

		#region RoundedCornersFromBorderSides

		internal static Corners RoundedCornersFromBorderSides( Border3DSide borderSides )
		{
			// Start with all four corners, then remove the two that touch each missing side. For
			// example, with no Left, only TopRight and BottomRight stay.
			Corners roundedCorners = Corners.TopLeft | Infragistics.Win.Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;

			if ( 0 == ( borderSides & Border3DSide.Left ) )
				roundedCorners &= ~( Corners.TopLeft | Corners.BottomLeft );

			if ( 0 == ( borderSides & Border3DSide.Right ) )
				roundedCorners &= ~( Corners.TopRight | Corners.BottomRight );

			if ( 0 == ( borderSides & Border3DSide.Top ) )
				roundedCorners &= ~( Corners.TopRight | Corners.TopLeft );

			if ( 0 == ( borderSides & Border3DSide.Bottom ) )
				roundedCorners &= ~( Corners.BottomRight | Corners.BottomLeft );

			return roundedCorners;
		}

		#endregion // RoundedCornersFromBorderSides

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse is pressed down.
		/// </summary>
		/// <param name="args">Mouse event args.</param>
		/// <param name="adjustableArea">Whether or not mouse is down over adjustable area.</param>
		/// <param name="captureMouseForElement">Setting this to an element will capture the mouse for that element.</param>
		/// <returns>True to stop processing this mouse message.</returns>
		protected override bool OnMouseDown(MouseEventArgs args, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

			// Remembering which selected activity got the mouse down lets the control tell a click
			// on an already selected item apart from one that changes the selection.
			if ( this.Selected )
				scheduleControl.LastSelectedActivityToReceiveMouseDown = this.PrimaryContext;
			else
				scheduleControl.LastSelectedActivityToReceiveMouseDown = null;

			return base.OnMouseDown (args, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

		#region OnMouseHover
		/// <summary>
		/// Called when the user hovers the mouse over this element. In this case, we should
		/// display the ToolTip. NOTE: We only do this in the Office 2007 appearance.
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

			object primaryContext = this.PrimaryContext;
			TipStyleActivity tipStyle = scheduleControl.TipStyleActivity;

			// A tip is shown only when its activity type is turned on in TipStyleActivity and the
			// view style is Office2007.
			if ((primaryContext is Note && (tipStyle & TipStyleActivity.Notes) == TipStyleActivity.Notes) ||
				(primaryContext is Appointment && (tipStyle & TipStyleActivity.Appointments) == TipStyleActivity.Appointments) ||
				(primaryContext is Holiday && (tipStyle & TipStyleActivity.Holidays) == TipStyleActivity.Holidays))
			{
				if (scheduleControl.ViewStyleResolved == ViewStyle.Office2007)
				{
					Rectangle r = new Rectangle(scheduleControl.PointToClient(Control.MousePosition), Size.Empty);
					// Move the tip down by one cursor height so the cursor does not cover it.
					r.Offset(0, SystemInformation.CursorSize.Height);

					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = (AppearancePropFlags)0x3E00008L;

					scheduleControl.ResolveControlAppearanceHelper(ref appearance, ref flags, scheduleControl.ScheduleControlRole);
					string str = scheduleControl.GetActivityToolTipTextOffice2007(this.PrimaryContext, ref appearance, ref r);
					scheduleControl.ShowToolTip( str, r );
				}
			}
        }
		#endregion OnMouseHover

		#region WantsMouseHoverNotification
		/// <summary>
		/// Returns whether this element wants onMouseHover notification.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return this.ScheduleControl.ViewStyleResolved == ViewStyle.Office2007;
			}
		}
		#endregion WantsMouseHoverNotification

		#region OnMouseLeave
        /// <summary>
        /// Called when the mouse leaves the boundaries of an element.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
			
			// Hide the tip on leave, since hover only ever shows it.
			this.ScheduleControl.toolTip.Hide();
        }
        #endregion OnMouseLeave
    }
}
