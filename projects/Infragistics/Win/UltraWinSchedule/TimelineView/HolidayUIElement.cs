using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.Timeline;
using System.Text;
using Infragistics.Win.UltraWinToolTip;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region HolidayUIElement Class

	/// <summary>
	/// Represents an element that displays a holiday.
	/// </summary>
	public class HolidayUIElement : ActivityUIElementBase
									, IToolTipItem
	{
		#region Constructor

		/// <summary>
		/// Creates a new HolidayUIElement.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="holiday">The holiday object provides the initialization data for the element.</param>
		/// <param name="startTimeVisible">A boolean indicating whether the start date is visible.</param>
		/// <param name="endTimeVisible">A boolean indicating whether the end date is visible.</param>
		public HolidayUIElement( ActivityAreaUIElement parent, Holiday holiday, bool startTimeVisible, bool endTimeVisible )
			: base( parent, holiday, startTimeVisible, endTimeVisible )
		{
			// Sets the tooltip item and runs base initialization after the base constructor has
			// run.
			this.Initialize( holiday, startTimeVisible, endTimeVisible );
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="activity">The <see cref="ActivityBase"/> object.</param>
		/// <param name="startTimeVisible">A boolean indicating whether the start date is visible.</param>
		/// <param name="endTimeVisible">A boolean indicating whether the end date is visible.</param>
		public override void Initialize( ActivityBase activity, bool startTimeVisible, bool endTimeVisible )
		{
			this.ToolTipItem = this;

			base.Initialize( activity, startTimeVisible, endTimeVisible );
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region IsSelected

		/// <summary>
		/// Returns a boolean indicating whether the element represents a selected holiday object.
		/// </summary>
		public override bool IsSelected
		{
			// Throws when the primary context is not a Holiday, since Holiday is then null.
			get { return this.Holiday.Selected; }
		}

		#endregion // IsSelected

		#region SelectableItem

		/// <summary>
		/// Returns the holiday object
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.Holiday; }
		}
        #endregion // SelectableItem

        #region PositionChildElements
        internal override void PositionChildElements(UltraTimelineView control, TimelineViewMetrics metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders)
        {
            // Unlike appointments, visibility is not limited by the metrics' single-span rects.
            bool startTimeVisible = this.StartTimeVisible;
            bool endTimeVisible = this.EndTimeVisible;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = TimelineMetricsBase.MeasurementProps | AppearancePropFlags.Image;
            this.InitAppearance(ref appData, ref flags);

            ElementUtilities.HolidayElementPositioningHelper(control, oldElements, this, startTimeVisible, endTimeVisible, ref appData);
        }
        #endregion // PositionChildElements

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTimelineView control = this.TimelineView;
            UltraCalendarInfo calendarInfo = control.CalendarInfo;

            Holiday holiday = this.Holiday;
            // Holidays have no edit mode, so only Selected is added to the role state.
            RoleState roleState = RoleState.Normal;

            if ( holiday.Selected )
                roleState |= RoleState.Selected;

            control.AppearanceManager.ResolveHolidayAppearance( holiday, roleState, 
                HolidayAppearanceResolutionContext.Holiday, ref appearance, ref requestedProps );
        }

        #endregion // InitAppearance

        #endregion // Base Class Overrides

        #region Methods

        #region HitTest

        /// <summary>
        /// Returns value indicating what part of the holiday is located at the specified point within the control.
        /// </summary>
        /// <param name="point">The point for which to check the exact location. The x and y-coordinates must be relative to the top-left corner of the control.</param>
        /// <returns>A value indicating the exact location corresponding to the specified point. This may be <see cref="HolidayHitTestArea.None"/> when the point is not within the holiday at all.</returns>
        public HolidayHitTestArea HitTest(Point point)
        {
            UIElement elementAtPoint = null;

            return this.HitTest(point, out elementAtPoint);
        }

        /// <summary>
        /// Outside the rect returns None. Otherwise the child's HolidayHitTestArea context is used,
        /// with SelectionArea when no child supplies one; HolidayDateUIElement supplies
        /// DateTimeStart or DateTimeEnd.
        /// </summary>
        internal HolidayHitTestArea HitTest(Point point, out UIElement elementAtPoint)
        {
            elementAtPoint = null;
            if (false == this.Rect.Contains(point))
                return HolidayHitTestArea.None;

            elementAtPoint = this;

            UIElement childElement = base.ElementFromPoint(point);
            object contextValue = null != childElement
                ? childElement.GetContext(typeof(HolidayHitTestArea))
                : null;

            while (null != childElement)
            {
                // Starts at the hit child itself, so a name, date or continuation element hit
                // directly is picked, as is an ancestor of that type.
                if (childElement is HolidayDateUIElement ||
                    childElement is HolidayNameUIElement ||
                    childElement is DateTimeContinuationUIElement)
                {
                    elementAtPoint = childElement;
                    break;
                }

                childElement = childElement.Parent;
            }

            HolidayHitTestArea result = contextValue != null && contextValue is HolidayHitTestArea
                ? (HolidayHitTestArea)contextValue
                : HolidayHitTestArea.SelectionArea;

            return result;
        }

        #endregion // HitTest

		/// <summary>
		/// Returns the tool tip information.
		/// </summary>
		/// <param name="mousePosition">The current mouse position in client coordinates</param>
		/// <param name="element">The topmost non-null tool tip item element.</param>
		/// <param name="previousToolTipElement">Previous tool-tip element.</param>
		/// <param name="toolTipInfoDefault">The default tool tip information.</param>
		/// <returns>The tool tip information.</returns>
		ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
		{
			Holiday holiday = this.Holiday;
			// Over a resize edge the default tooltip info is returned unchanged.
			if ( null != holiday && !this.PointInAdjustableArea( mousePosition ) )
			{
				UltraTimelineView  control	= this.Control as UltraTimelineView;
				string text          = string.Empty;

                // HitTest needs control-relative coordinates.
                Point mousePositionClientCoords = control.PointToClient( mousePosition );

				// get the tool tip visibility
				TimelineViewActivityToolTipVisibility	visibility	= control.HolidayToolTipVisibilityResolved;

				bool showDefaultTooltip = false;

				switch ( visibility )
				{
					case TimelineViewActivityToolTipVisibility.OnlyWhenNeeded:
					case TimelineViewActivityToolTipVisibility.Always:
					{
						bool always = visibility == TimelineViewActivityToolTipVisibility.Always;

						// get the DateTimeContinuationFrom and DateTimeContinuationTo text
						// when the mouse is over a continuation indicator.
						HolidayHitTestArea hitTestArea = this.HitTest( mousePositionClientCoords );
						switch ( hitTestArea )
						{
							case HolidayHitTestArea.DateTimeContinuationIndicatorFrom:
								text = DateTimeContinuationUIElement.ToString( holiday, true );
								break;

							case HolidayHitTestArea.DateTimeContinuationIndicatorTo:
								text = DateTimeContinuationUIElement.ToString( holiday, false );
								break;
							default:
								showDefaultTooltip = always;

								// Check whether any of the elements got clipped.
								// 
								if ( !showDefaultTooltip )
								{
									// This repeats the enclosing condition, so it always holds
									// here.
									if ( !showDefaultTooltip )
									{
										// A missing name element does not trigger the tooltip;
										// only a name that is present but clipped does.
										HolidayNameUIElement nameElement = this.GetDescendant( typeof( HolidayNameUIElement ) ) as HolidayNameUIElement;
										if ( null != nameElement && ! nameElement.IsTextFullyVisible )
											showDefaultTooltip = true;
									}

									if ( !showDefaultTooltip && !always )
									{
										// A hidden start or end date means the holiday runs past
										// the view, so the full range is worth showing.
										if ( ! StartTimeVisible || ! EndTimeVisible )
											showDefaultTooltip = true;
									}
								}
								break;
						}

						// Continuation text takes precedence; otherwise the text is the date range
						// and the name, each followed by a newline.
						if ( showDefaultTooltip && string.IsNullOrEmpty( text ) )
						{
							StringBuilder			sb	= new StringBuilder( );

							sb.AppendLine( GetFormattedDateTimeRange( holiday ) );
							sb.AppendLine( holiday.Name );

							text	= sb.ToString( );
						}

						break;
					}
					case TimelineViewActivityToolTipVisibility.Never:
						break;
				}

				// Runs in every mode; in Never mode the text is empty.
				UltraTimelineView.ConfigureToolTipInfo( control, ref toolTipInfoDefault, text );
			}

			return toolTipInfoDefault;
		}

		#endregion // Methods

		#region Properties

		#region Holiday

		/// <summary>
		/// Returns the holiday that the element represents.
		/// </summary>
		public Holiday Holiday
		{
			get { return this.PrimaryContext as Holiday; }
		}

		#endregion // Holiday

        #region Adjustable

        /// <summary>
        /// Overridden. Returns a boolean indicating whether this element can be adjusted.
        /// </summary>
        public override bool Adjustable
        {
            // Holidays cannot be resized.
            //
            get { return false; }
        }

        #endregion // Adjustable

        #region UIRole

        /// <summary>
        /// Returns the application styling role of the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraTimelineView control = this.Control as UltraTimelineView;

                if (control != null)
                {
                    UltraTimelineViewRole role = control.ComponentRole as UltraTimelineViewRole;

                    // Returns null when the control has no timeline component role.
                    return null == role ? null : role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleHoliday);
                }
                return null;
            }
        }

        #endregion UIRole

		#endregion // Properties
        
        #region CreateAccessibleObjectInstance

        internal override AccessibleObject CreateAccessibleObjectInstance()
        {
            AccessibleObjectWrapper wrapper = new HolidayUIElement.HolidayAccessibleObject(this);
            // The wrapper was just created, so this always returns its accessible object.
            return null != wrapper ? wrapper.AccessibleObject : null;
        }

        /// <summary>
        /// Provides accessibility support.
        /// </summary>
        public class HolidayAccessibleObject : ActivityAccessibleObjectBase
        {
            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="element"></param>
            public HolidayAccessibleObject( HolidayUIElement element )
                : base( element )
            {
            }

            #endregion // Constructor

            #region Holiday

            private Holiday Holiday
            { 
                get
                {
                    return element.Activity as Holiday;
                }
            }

            #endregion // Holiday

            #region Base Class Overrides

            #region DefaultAction

            /// <summary>
            /// Performs the element's default action.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return null;
                }
            }

            #endregion // DefaultAction

            #region DoDefaultAction
            /// <summary>
            /// Performs the element's default action.
            /// </summary>
            public override void DoDefaultAction()
            {
            }

            #endregion // DoDefaultAction

            #region Name

            /// <summary>
            /// Gets or sets the name of the assessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    return null != Holiday
                        ? Holiday.Name
                        : null;
                }

                set
                {
                    base.Name = value;
                }
            }

            #endregion // Name

            #region Description

            /// <summary>
            /// Gets a description of the assessible object.
            /// </summary>
            public override string Description
            {
                get
                {
                    return null;
                }
            }

            #endregion // Description

            #region State

            /// <summary>
            /// Gets the state of this element.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    UltraTimelineView timelineView = element.TimelineView;
                    if ( null == timelineView )
                        return base.State;

                    AccessibleStates states = base.State;

                    Holiday holiday = element.Activity as Holiday;
                    if ( null == holiday )
                        return base.State;

                    // Holidays are always reported read-only because they cannot be moved or
                    // resized.
                    states |= AccessibleStates.ReadOnly;
                    
                    return states;
                }
            }
            #endregion // State

            #endregion // Base Class Overrides
        }
        #endregion // class HolidayAccessibleObject
    }
	#endregion // HolidayUIElement Class
}
