using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.Timeline;

namespace Infragistics.Win.UltraWinSchedule.TimelineView 
{

	/// <summary>
	/// This is the Appointment UIElement class.
	/// </summary>
    public abstract class ActivityUIElementBase : AdjustableUIElement
	{
		#region Constants

		/// <summary>
		/// The radius of the rounded rectangle corners.
		/// </summary>
        public const int RoundingRadius = 4;

		/// <summary>
		/// The number of pixels from each side of the appointment that the appointment
		/// description text will be offset from the left and right sides of the appointment.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public const int HorizontalBorderOffset = 6;

		/// <summary>
		/// This is similar to Appointment.HorizontalBorderOffset except that it is
		/// for appointments that don't have the AppointmentDisplayStyle of 
		/// HorizontalBar.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public const int HorizontalBorderOffsetShort = 1;

		#endregion // Constants

		#region Member Vars

		/// <summary>
		/// The width (in pixels) of the grab handle area for appointments that are selected.
		/// </summary>
		public const int ActivityGrabHandleWidth = 5;


        /// <summary>
        /// Set only by Initialize. Region, BorderSides and RectInsideBorders read them to decide
        /// which sides get a border, rounded corners and the wide text offset.
        /// </summary>
        private bool startTimeVisible;
        private bool endTimeVisible;

        /// <summary>
        /// Built lazily by AccessibilityInstance. Initialize clears it so a reused element never
        /// hands back an object made for an earlier activity.
        /// </summary>
        private System.Windows.Forms.AccessibleObject accessibleObject;

		#endregion // Member Vars

        public abstract bool IsSelected { get;}
        
        internal abstract System.Windows.Forms.AccessibleObject CreateAccessibleObjectInstance();

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent Element</param>
		/// <param name="activity">appointment to create a UI for</param>
		/// <param name="startTimeVisible">if start of the appointment is visible in the view</param>
		/// <param name="endTimeVisible">if end of the appointment is visible in the view</param>
		public ActivityUIElementBase(ActivityAreaUIElement parent, ActivityBase activity, bool startTimeVisible, bool endTimeVisible)
			: base(parent, true, false)
		{
		}

		#endregion // Constructor

		#region Initializing methods

        /// <summary>
        /// Initializes the Appointment UI element.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="startTimeVisible"></param>
        /// <param name="endTimeVisible"></param>
        public virtual void Initialize( ActivityBase activity, bool startTimeVisible, bool endTimeVisible )
        {
            // The check runs before any field is written, so a null activity leaves the element's
            // earlier state as it was.
            if ( null == activity )
                throw new ArgumentNullException( "activity" );

            // Start, End and Activity all read PrimaryContext back as ActivityBase, so it must be
            // set here before any of them are used.
            this.PrimaryContext = activity;
            this.startTimeVisible = startTimeVisible;
            this.endTimeVisible = endTimeVisible;

			// Reset the cached AccessibleObject instance.
			// 
			this.accessibleObject = null;
        }

		#endregion // Initializing methods

		#region TimelineView

        /// <summary>
        /// The UltraTimelineView control that this activity ui element is associated with.
        /// </summary>
        public UltraTimelineView TimelineView
        {
            get
            {
                return this.Control as UltraTimelineView;
            }
        }

		#endregion // TimelineView

		#region Appointment

        /// <summary>
        /// The appointment start date-d time.
        /// </summary>
        public DateTime Start
        {
            get
            {
                return ( this.PrimaryContext as ActivityBase ).Start;
            }
        }

        /// <summary>
        /// The appointment end date-time.
        /// </summary>
        public DateTime End
        {
            get
            {
                return ( this.PrimaryContext as ActivityBase ).End;
            }
        }

		#endregion // Appointment

		#region StartTimeVisible

		/// <summary>
        /// Returns the visibility of the start time of the appointment.
		/// </summary>
        public bool StartTimeVisible
		{
			get
			{
                return this.startTimeVisible;
			}
		}

		#endregion // StartTimeVisible

		#region EndTimeVisible

		/// <summary>
        /// Returns the visibility of the end time of the appointment.
		/// </summary>
        public bool EndTimeVisible
		{
			get
			{
                return this.endTimeVisible;
			}
		}

		#endregion // EndTimeVisible

		#region BorderSides Overrides

		#region Region

		/// <summary>
		/// Creates the round rect region for the UIElement.
		/// </summary>
		/// <returns></returns>
		public override Region Region
		{
			get
			{
				UltraTimelineView view = this.TimelineView;

				// This dereferences view with no null check, unlike ClipSelf. So this getter
				// assumes the element is hosted in an UltraTimelineView.
				if ( ViewStyle.Office2007 == view.ViewStyleResolved )
				{
					// A side whose time is outside the view keeps square corners, so a clipped
					// activity looks cut off at that edge rather than ended.
					Corners corners = Corners.None;
                    if ( this.startTimeVisible )
					{
						corners |= Corners.UpperLeft;
						corners |= Corners.LowerLeft;
					}
                    if ( this.endTimeVisible )
					{
						corners |= Corners.UpperRight;
						corners |= Corners.LowerRight;
					}

					// Only the Office2007 style gets a rounded clip region. Every other style
					// falls through to the base region.
					return DrawUtility.CreateRoundedRegion( this.rectValue, 
                        RoundingRadius, corners );
				}

				return base.Region;
			}
		}

        /// <summary>
        /// Overridden. If true, all this element's drawing will be clipped to the inside
        /// bounds of the parent element... except for normal borders which are clipped 
        /// based on whether the Clip property is true or not... and the borders of this
        /// element if the view style is Office2007.
        /// </summary>
        protected override bool ClipSelf
		{
			get
			{
				UltraTimelineView view = this.TimelineView;
				// A detached element gives false here instead of throwing.
				return null != view && ( ViewStyle.Office2007 == view.ViewStyleResolved );
			}
		}

		/// <summary>
		/// Replaces the base class's BorderSides to indicate, which borders should be drawn in the element. 
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// Always draw appointment's borders
				//
				Border3DSide borderSides = Border3DSide.Top | Border3DSide.Bottom;

                // Top and bottom are always drawn. Left and right appear only when that end of the
                // activity lies inside the view, which matches the corner rules in Region.
                if ( this.startTimeVisible )
					borderSides |= Border3DSide.Left;

                if ( this.endTimeVisible )
					borderSides |= Border3DSide.Right;


				return borderSides;
			}
			// The sides are derived from startTimeVisible and endTimeVisible, so they cannot be
			// assigned.
			set
			{
				// NotSupported Exception
				throw new System.NotSupportedException( );
			}
		}

		/// <summary>
		/// Replaces the base class's BorderSides to indicate, which borders should be drawn in the element. 
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                UltraTimelineView view = this.TimelineView;
                // Like Region, this needs a non-null TimelineView.
                ViewStyle viewStyle = view.ViewStyleResolved;
                bool selected = this.IsSelected;

				if ( viewStyle == ViewStyle.Office2007 )
				{
                    // Selection changes only the border thickness, and only in the Office2007
                    // style.
                    return selected ? UIElementBorderStyle.Rounded4Thick : UIElementBorderStyle.Rounded4;
				}
				else
				{
					return UIElementBorderStyle.Solid;
				}
			}
			// The style is derived from the view style and the selection state, so it cannot be
			// assigned.
			set 
			{
				// NotSupported Exception
				throw new System.NotSupportedException( );
			}
		}

		#endregion // BorderSides Overrides

		#region Activity

		/// <summary>
		/// Returns the appointment.
		/// </summary>
		public ActivityBase Activity
		{
			get
			{
				return this.PrimaryContext as ActivityBase;
			}
		}

		#endregion // Activity

		#region RectInsideBorders Overrides

		#region RectInsideBorders
		/// <summary>
		/// Returns the rect inside the borders. This is our overiden implementation where we take care of the left and right borders which may be preset for certain appointments (the ones which are a part of appointments that start or end in the view). We also offset left and right sides of the rect by HorizontalBorderOffset to give some spacing around it.
		/// </summary>
		public override System.Drawing.Rectangle RectInsideBorders
		{
			get
			{
				UIElementBorderStyle bs = this.BorderStyle;

				switch ( bs )
				{
					case UIElementBorderStyle.Rounded4 :
					case UIElementBorderStyle.Rounded4Thick :
					{
						// The thick border's thickness is used for both Rounded4 and
						// Rounded4Thick. The text area therefore stays in the same place when the
						// selection changes.
						int thickness = TimelineMetricsBase.
							GetBorderThickness( UIElementBorderStyle.Rounded4Thick );

						Rectangle rect = this.Rect;

						rect.Y += thickness;
						rect.Height -= thickness * 2;

                        // A visible end gets the 6 pixel text offset and a clipped end gets 1. For
                        // example, a 100 pixel wide element with both ends visible has 100 - 12 =
                        // 88 pixels for text.
                        int leftBorderOffset = this.startTimeVisible ? HorizontalBorderOffset : HorizontalBorderOffsetShort;
                        int rightBorderOffset = this.endTimeVisible ? HorizontalBorderOffset : HorizontalBorderOffsetShort;

						//set X, and the Width, so that the Rectangle is offset from the edge of the element.  This is just a simple thing to make the view look nicer and indicates that this element is being used to display a description of the appointmet.
						rect.X += leftBorderOffset;
						rect.Width -= leftBorderOffset + rightBorderOffset;

						// Narrow or short elements can make the subtraction negative, for example
						// 10 - 12 = -2. Clamping keeps the size at zero or more.
						rect.Width  = Math.Max( 0, rect.Width );
						rect.Height = Math.Max( 0, rect.Height );

						return rect;
					}

					default : return base.RectInsideBorders;
				}
			}
		}

		#endregion // RectInsideBorders

		#endregion //RectInsideBorders

		#region PositionChildElements

		/// <summary>
		/// Initially positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept and the collection is cleared, so the overload can reuse
			// existing elements from oldElements instead of creating new ones.
			UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            UltraTimelineView control = this.TimelineView;
            if ( null != control )
            {
                Rectangle rect = this.RectInsideBorders;
                TimelineViewMetrics metrics = control.Metrics;

                this.PositionChildElements( control, metrics, oldElements, rect );
            }
		}

		/// <summary>
		/// Subclasses override this to lay out their children inside rectInsideBorders. The base
		/// version adds nothing, so the element ends up with no children.
		/// </summary>
		internal virtual void PositionChildElements( 
            UltraTimelineView control ,
            TimelineViewMetrics metrics,
            UIElementsCollection oldElements,
            Rectangle rectInsideBorders )
		{
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Calls the base class' InitAppearance method.
		/// </summary>
		/// <param name="appearance">Appearance data object to be initialized</param>
		/// <param name="requestedProps">Flags indicating which properties to init in the appearance object</param>
		new internal void InternalInitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InitAppearance(ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region DrawBorders

		/// <summary>
		/// Draws the borders.
		/// </summary>
		[ SuppressMessage("Microsoft.Naming", 
			 "CA1720:IdentifiersShouldNotContainTypeNames",
			 MessageId = "long" ) ]
		[ SuppressMessage("Microsoft.Design", 
			 "CA1061:DoNotHideBaseClassMethods",
			 MessageId = "Infragistics.Win.UltraWinSchedule.TimelineView.ActivityUIElementBase.DrawBorders(Infragistics.Win.UIElementDrawParams@)" ) ]
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders( ref drawParams );
		}

		#endregion // DrawBorders

		#region DrawBackColor

		/// <summary>
		/// Overridden. Called to draw the background color of the element.
		/// </summary>
		/// <param name="drawParams">See <see cref="UIElementDrawParams"/></param>
		[ SuppressMessage("Microsoft.Usage", 
			 "CA1805:DoNotInitializeUnnecessarily",
			 MessageId = "tmpAppearance.BackColorAlpha=System.Drawing.Color.Empty" ) ]
		[ SuppressMessage("Microsoft.Usage", 
			 "CA1804:RemoveUnusedLocals",
			 MessageId = "tmpAppearance" ) ]
		[ SuppressMessage("Microsoft.Performance", 
			 "CA1806:DoNotIgnoreMethodResults",
			 MessageId = "Infragistics.Win.AppearanceData.@get_Channels" ) ]
		[ SuppressMessage("Microsoft.Design", 
			 "CA1061:DoNotHideBaseClassMethods",
			 MessageId = "Infragistics.Win.UltraWinSchedule.TimelineView.ActivityUIElementBase.DrawBackColor(Infragistics.Win.UIElementDrawParams@)" ) ]
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

		#endregion // BorderSides Overrides

        #region ExtractElement

        internal static UIElement ExtractElement( UIElementsCollection oldElements, Type elementType )
        {
            // The true argument is passed on to ExtractExistingElement. It takes a matching
            // element of elementType out of oldElements so it can be reused.
            return UIElement.ExtractExistingElement( oldElements, elementType, true );
        }

        #endregion // ExtractElement

        #region GetFormattedDateTimeRange

        internal static string GetFormattedDateTimeRange( ActivityBase activity )
        {
            // For all-day events, both ends are cut to midnight and only dates are shown. A
            // single-day event whose dates match is shown as one date with no range.
            bool isAllDayAppointment = DefaultableBoolean.True == activity.IsAllDayEvent;
            DateTime start = isAllDayAppointment ? activity.Start.Date : activity.Start;
            
            // Show the 12:00AM Jan 22 as 11:59:59PM on Jan 21
            //
            DateTime end = isAllDayAppointment ? activity.End.AddTicks( -1 ).Date : Appointment.Ceiling( activity.End );
            if ( isAllDayAppointment && start >= end )
                return start.ToShortDateString( );
            string startString = isAllDayAppointment ? start.ToShortDateString( ) : UltraScheduleControlBase.GetFormattedActivityTime( start );
            string endString = isAllDayAppointment ? end.ToShortDateString( ) : UltraScheduleControlBase.GetFormattedActivityTime( end );

            // A timed range that crosses midnight puts the date before each time, so the two ends
            // cannot be read as the same day.
            if ( !isAllDayAppointment && start.Date != end.Date )
            {
                startString = string.Format( "{0} {1}", start.ToShortDateString( ), startString );
                endString = string.Format( "{0} {1}", end.ToShortDateString( ), endString );
            }

            return string.Format( "{0}{1}{2}", startString, " - ", endString );
        }

        #endregion // GetFormattedDateTimeRange

        #region AccessibilityInstance

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                // The object is created once per Initialize and then cached.
                if (this.accessibleObject == null)
                    this.accessibleObject = this.CreateAccessibleObjectInstance();

                return this.accessibleObject;
            }
        }

        #endregion // AccessibilityInstance

        #region ActivityAccessibleObjectBase Class

        /// <summary>
        /// Class used to expose UI elements of the task activity area as AccessibleObject.
        /// </summary>
        public class ActivityAccessibleObjectBase : AccessibleObjectWrapper
        {
            #region Member Variables

            /// <summary>
            /// The task UI element that this AccessibleObject is associated with.
            /// </summary>
            protected ActivityUIElementBase element;

            #endregion // Member Variables

            #region Constructor

            /// <summary>
            /// Initializes an instance of ActivityAccessibleObjectBase class.
            /// </summary>
            /// <param name="element">The activity element that this AccessibleObject is associated with.</param>
            public ActivityAccessibleObjectBase(ActivityUIElementBase element)
            {
                if (element == null)
                    throw new ArgumentNullException("element");

                this.element = element;
            }

			#endregion // Constructor

			#region Base-class Overrides

			#region Bounds

			/// <summary>
			/// Returns location of this element on the screen.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UltraTimelineView control = this.element.TimelineView;

					// With no control or no window handle there is nothing on screen to map, so
					// empty bounds are returned.
					if (null == control || !control.IsHandleCreated)
						return Rectangle.Empty;

					// Use ClipRect instead of Rect, since the element can be clipped
					Rectangle rect = this.element.ClipRect;

					// ClipRect is in control client coordinates and is converted to screen
					// coordinates here, as accessibility clients expect.
					return control.RectangleToScreen(rect);
				}
			}

			#endregion // Bounds

			#region GetChild

			/// <summary>
			/// Override of the base class's GetChild.
			/// </summary>
			/// <param name="index">Child index.</param>
			/// <returns>AccessibleObject of the child.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// Activities are leaf nodes in the accessibility tree. This matches GetChildCount
				// returning 0.
				return null;
			}

			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Returns number of immediate children of this element.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				return 0;
			}

			#endregion // GetChildCount

			#region GetMarshallingControl

			/// <summary>
			/// Returns a control to be used for marshalling.
			/// </summary>
			/// <returns>Control to use for marshalling.</returns>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.element.TimelineView;
			}

			#endregion // GetMarshallingControl

			#region Parent

			/// <summary>
			/// Returns a parent of this AccessibleObject.
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{ 
					UltraTimelineView control = this.element.Control as UltraTimelineView;
					return null == control ? null : control.AccessibilityObject; 
				}
			}

			#endregion // Parent

			#region Role

			/// <summary>
			/// Returns AccessibleRole.Text.
			/// </summary>
			public override AccessibleRole Role { get { return AccessibleRole.Text; } }

			#endregion // Role

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>AccessibleObject indicating target of navigation.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraTimelineView control = this.element.Control as UltraTimelineView;

				if (null == control)
					return base.Navigate(navdir);

				// Navigation goes through the control's manager, which steps between activities
				// grouped by owner.
				return control.AccessibleObjectManager.GetNavigationTarget(this.element, navdir, Section508.NavigationTargetType.Owner);
			}

			#endregion // Navigate

			#endregion // Base-class Overrides
		}

        #endregion // ActivityAccessibleObjectBase Class
    }
}
