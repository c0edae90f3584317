using System;
using System.Drawing;
using System.Text;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region AppointmentUIElement Class

	/// <summary>
	/// Represents an element that displays an appointment.
	/// </summary>
	public class AppointmentUIElement : ActivityUIElementBase
										, IToolTipItem
	{
		#region Private Members

		/// <summary>
		/// Inset in pixels trimmed from the left end of the colour bar, applied only when the start
		/// is visible and activities align with the primary interval.
		/// </summary>
		private int colorBarStartOffset;
		/// <summary>
		/// Inset in pixels trimmed from the right end of the colour bar, under the same conditions
		/// as the start inset.
		/// </summary>
		private int colorBarEndOffset;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a new AppointmentUIElement.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="appointment">The appointment object provides the initialization data for the element.</param>
		/// <param name="startTimeVisible">A flag indicating whether the start time is visible.</param>
		/// <param name="endTimeVisible">A flag indicating whether the end time is visible.</param>
		public AppointmentUIElement( ActivityAreaUIElement parent, Appointment appointment, bool startTimeVisible, bool endTimeVisible )
			: base( parent, appointment, startTimeVisible, endTimeVisible )
		{
			// The base constructor also receives these arguments; Initialize then sets the tooltip
			// item before running base initialization.
			this.Initialize( appointment, startTimeVisible, endTimeVisible );
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="activity">The <see cref="ActivityBase"/> object.</param>
		/// <param name="startTimeVisible">A flag indicating whether the start time is visible.</param>
		/// <param name="endTimeVisible">A flag indicating whether the end time is visible.</param>
		public override void Initialize( ActivityBase activity, bool startTimeVisible, bool endTimeVisible )
		{
			// Registers this element as its own tooltip provider so the control calls
			// GetToolTipInfo for it; set before base initialization.
			this.ToolTipItem = this;

			base.Initialize( activity, startTimeVisible, endTimeVisible );
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region IsSelected

		/// <summary>
		/// Returns a boolean indicating whether the element represents a selected appointment object.
		/// </summary>
		public override bool IsSelected
		{
			get { return this.Appointment.Selected; }
		}

		#endregion // IsSelected

		#region SelectableItem

		/// <summary>
		/// Returns the appointment object.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.Appointment; }
		}

		#endregion // SelectableItem

        #region RoleState

        /// <summary>
        /// Combines the appointment's own role state with EditMode while the embeddable editor is
        /// editing this appointment; returns Normal when either the appointment or the view is
        /// missing.
        /// </summary>
        internal RoleState RoleState
        {
            get
            {
                UltraTimelineView timelineView = this.TimelineView;

                Appointment appt = this.Appointment;

                if (appt == null || timelineView == null)
                    return RoleState.Normal;

				RoleState roleState = appt.RoleState;
				EmbeddableEditorManager manager = timelineView.EmbeddableEditorManager;

				// Flags are OR-ed, so an appointment that is both selected and being edited
				// resolves appearance for both states.
				if (manager.IsInEditMode(appt))
					roleState |= RoleState.EditMode;

				return roleState;
            }
        }

        #endregion // RoleState

		#region UIRole

		/// <summary>
		/// Returns the application styling role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				Appointment appt = this.Appointment;

				UltraTimelineView control = this.Control as UltraTimelineView;
				if (control != null && appt != null)
				{
					// Don't look up the sub-role when there is no component role.
					// 
					UltraTimelineViewRole role = control.ComponentRole as UltraTimelineViewRole;
					// All-day events are styled with the bar-appointment role, other appointments
					// with the plain appointment role.
					ScheduleControlBaseApplicationStylingRole subRole = appt.AllDayEvent
                        ? ScheduleControlBaseApplicationStylingRole.ScheduleBarAppointment
                        : ScheduleControlBaseApplicationStylingRole.ScheduleAppointment;
					// Returns null when the control has no timeline component role, so no sub-role
					// lookup is made.
					return null == role ? null : role.GetRole( subRole );
				}
				return null;
			}
		}

		#endregion UIRole

		#region EmbeddableElement

		/// <summary>
		/// The embeddable text element within the appointment element.
		/// </summary>
		public EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				UltraTimelineView control = this.TimelineView;
				// Looks up the editor's element type among descendants; null when there is no
				// view, no editor, or no element of that type.
				EmbeddableEditorBase embeddableEditor = null != control ? control.AppointmentEditorResolved : null;

				EmbeddableUIElementBase embeddableElement = null != embeddableEditor
					? this.GetDescendant( embeddableEditor.GetEmbeddableElementType( ) ) as EmbeddableUIElementBase
					: null;

				return embeddableElement;
			}
		}

		#endregion // EmbeddableElement

		#endregion // Base Class Overrides

		#region Base Class Overridables

		#region DrawBackColor

		/// <summary>
		/// Called before the element has drawn its box, called after the base implementation is called.
		/// </summary>
		/// <param name="drawParams">The structure that contains parameters that modify how the element is drawn.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The base fill is drawn first so the colour bar is painted on top of it.
			base.DrawBackColor( ref drawParams );

			UltraTimelineView control = this.TimelineView;
			ViewStyle viewStyle = control.ViewStyleResolved;

			// Draw the color bar.
            AppointmentDisplaySettings displaySettings = control.AppointmentDisplaySettings;
			if ( null != displaySettings && displaySettings.BarColorIndicatorVisibility == TimelineViewBarColorIndicatorVisibility.ShowOnTop )
			{
				Appointment appointment = this.Appointment;

				// The bar is skipped while the appointment is in edit mode, leaving the editor
				// area uncovered.
				if ( null != appointment && ! control.EmbeddableEditorManager.IsInEditMode( appointment ) )
				{
                    // Use the resolved bar color. Nothing is drawn when the color is transparent.
                    //
                    Color barColor = appointment.GetResolvedBarColor( viewStyle );
					// Alpha 0 means fully transparent, so nothing is filled.
					if ( barColor.A > 0 )
					{
						Rectangle colorBarRect = this.Rect;
                        // Take insets into account.
                        //
						Rectangle rectInsideBorders = this.RectInsideBorders;
						// The bar starts at the outer top edge, so the border inset is added to
						// the height to keep the visible bar at the configured height inside the
						// borders. For example an inset of 1 and a resolved height of 4 give a
						// rectangle 5 pixels tall.
						int offset = rectInsideBorders.Top - colorBarRect.Top;
                        int h = displaySettings.BarColorIndicatorHeightResolved + offset;

						colorBarRect.Height = h;

						// Offsets are used only when activities align with the primary interval,
						// and each end only when that end of the appointment is visible; zero or
						// negative offsets are ignored.
						if ( control.AlignActivityWithPrimaryIntervalResolved )
						{
                            if ( this.StartTimeVisible && this.colorBarStartOffset > 0 )
                            {
                                colorBarRect.X += colorBarStartOffset;
                                // Shrinking the width by the same amount keeps the right edge
                                // fixed while the left edge moves in. For example a 100-pixel rect
                                // with a start offset of 10 becomes x+10 with width 90.
                                colorBarRect.Width -= colorBarStartOffset;
                            }

                            if ( this.EndTimeVisible && this.colorBarEndOffset > 0 )
                            {
                                colorBarRect.Width -= colorBarEndOffset;
                            }
						}

						using ( SolidBrush brush = new SolidBrush( barColor ) )
							drawParams.Graphics.FillRectangle( brush, colorBarRect );
					}
				}
			}
		}

        /// <summary>
        /// Stores the insets read by DrawBackColor; they keep their values until set again.
        /// </summary>
        internal void ApplyColorBarOffsets(int start, int end)
        {
            colorBarStartOffset = start;
            colorBarEndOffset = end;
        }

        internal void GetColorBarOffsets(out int start, out int end)
        {
            start = colorBarStartOffset;
            end = colorBarEndOffset;
        }

		#endregion // DrawBackColor

		#region PositionChildElements

        internal override void PositionChildElements(UltraTimelineView control, TimelineViewMetrics metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders)
        {
            Appointment appointment = this.Appointment;
            bool isInEditMode = control.EmbeddableEditorManager.IsInEditMode(appointment);

            // Account for fading/clipping of left/right edges
            bool startTimeVisible = this.StartTimeVisible && metrics.StartEndDateTimeSingleSpanRects.Count > 0;
            bool endTimeVisible = this.EndTimeVisible && metrics.StartEndDateTimeSingleSpanRects.Count > 0;

            AppearanceData appData = new AppearanceData();
            // Requests the measurement properties plus the image, so positioning can size child
            // elements from the resolved appearance.
            AppearancePropFlags flags = TimelineMetricsBase.MeasurementProps | AppearancePropFlags.Image;
            this.InitAppearance(ref appData, ref flags);

            AppointmentElementInfo elementInfo = new AppointmentElementInfo(control, appointment, rectInsideBorders, startTimeVisible, endTimeVisible, isInEditMode, ref appData);

            ElementUtilities.AppointmentElementPositioningHelper(control, oldElements, this, startTimeVisible, endTimeVisible, control.AppointmentEditorResolved, control.EmbeddableEditorOwner, elementInfo, ref appData);
        }

        #endregion // PositionChildElements

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTimelineView control = this.TimelineView;
            UltraCalendarInfo calendarInfo = control.CalendarInfo;

            Appointment appointment = this.Appointment;

            control.AppearanceManager.ResolveAppointmentAppearance(appointment, this.RoleState,
                ref appearance, ref requestedProps, AppointmentAppearanceResolutionContext.Subject);
        }

        #endregion // InitAppearance

        #region OnDoubleClick

        protected override void OnDoubleClick(bool adjustableArea)
        {
            // Don't raise the event if the double click happens on adjustable area.
            // 
            if ( ! adjustableArea )
            {
                UltraTimelineView control = this.TimelineView;

                // The view is cast to its editor-owner interface to raise the activity
                // double-click notification.
                IEmbeddableEditorOwner ieeo = control != null ? ( IEmbeddableEditorOwner )control : null;

                Appointment appointment = this.Appointment;
                if ( ieeo != null && appointment != null )
                {
                    ieeo.OnActivityDoubleClick( this.Appointment );
                }
            }

            base.OnDoubleClick(adjustableArea);
        }

        #endregion // OnDoubleClick

		#endregion // Base Class Overridables

		#region Methods

		#region HitTest

		/// <summary>
		/// Returns a value indicating what part of the appointment is located at the specified point within the control.
		/// </summary>
		/// <param name="point">The point for which to check the exact location. The x and y-coordinates must be relative to the top-left corner of the control.</param>
		/// <returns>A value indicating the exact location corresponding to the specified point. This may be <see cref="AppointmentHitTestArea.None"/> when the point is not within the appointment at all.</returns>
		public AppointmentHitTestArea HitTest(Point point)
		{
			UIElement elementAtPoint = null;

			return this.HitTest(point, out elementAtPoint);
		}

		/// <summary>
		/// Returns None and a null element when the point is outside the rect. Otherwise the area
		/// comes from the hit child's AppointmentHitTestArea context, and falls back to
		/// AdjustableArea when no child reports one.
		/// </summary>
		internal AppointmentHitTestArea HitTest(Point point, out UIElement elementAtPoint)
		{
			elementAtPoint = null;

			if ( false == this.Rect.Contains(point) )
				return AppointmentHitTestArea.None;

			elementAtPoint = this;

			UIElement childElement = base.ElementFromPoint(point);
			object contextValue = null != childElement
				? childElement.GetContext(typeof(AppointmentHitTestArea))
				: null;

			// Walk up the element hierarchy until the appointment-specific element is found
			while (null != childElement)
			{
				// Starts from the hit child itself, so an indicator or text element hit directly
				// is selected; elementAtPoint stays this element unless the hit child or one of
				// its ancestors is such an element.
				if (childElement is AppointmentIndicatorUIElementBase ||
					childElement is AppointmentTextUIElementBase)
				{
					elementAtPoint = childElement;
					break;
				}

				childElement = childElement.Parent;
			}

			AppointmentHitTestArea result = contextValue != null && contextValue is AppointmentHitTestArea
				? (AppointmentHitTestArea)contextValue
				: AppointmentHitTestArea.AdjustableArea;

			return result;
		}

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
			Appointment appointment = this.Appointment;
			// No tooltip is built over a resize edge; toolTipInfoDefault is then returned without
			// being configured.
			if ( null != appointment && !this.PointInAdjustableArea( mousePosition ) )
			{
				UltraTimelineView control = this.Control as UltraTimelineView;
				AppointmentDisplaySettings ds = control.AppointmentDisplaySettings;
				string text = string.Empty;

                // Also display the appointment location if the tool tip for the
                // appointment element is to be shown.
                //
                string appointmentLocation = appointment.Location;
                bool hasLocation = null != appointmentLocation && appointmentLocation.Length > 0;

                // HitTest expects control-relative coordinates, so the point is converted before
                // the hit test.
                Point mousePositionClientCoords = control.PointToClient( mousePosition );

				// get the tool tip visibility
				TimelineViewActivityToolTipVisibility visibility = control.AppointmentToolTipVisibilityResolved;

				bool showDefaultTooltip = false;

				switch ( visibility )
				{
					case TimelineViewActivityToolTipVisibility.OnlyWhenNeeded:
					case TimelineViewActivityToolTipVisibility.Always:
					{
						bool always = visibility == TimelineViewActivityToolTipVisibility.Always;

						// compose the start and/or end time
						AppointmentHitTestArea hitTestArea = this.HitTest( mousePositionClientCoords );
						switch ( hitTestArea )
						{
							case AppointmentHitTestArea.DateTimeContinuationIndicatorFrom:
								text = DateTimeContinuationUIElement.ToString( appointment, true );
								break;
							case AppointmentHitTestArea.DateTimeContinuationIndicatorTo:
								text = DateTimeContinuationUIElement.ToString( appointment, false );
								break;
							case AppointmentHitTestArea.Reminder:
								// Band Text will display the date and time information
								text = ( always && appointment.GetHasReminder( true ) ) ? appointment.Reminder.ToString() : string.Empty;
								break;
							case AppointmentHitTestArea.Recurrence:
								// Band text does not display recurrence information
								text = ( always && appointment.RecurringAppointmentRoot != null 
									&& appointment.RecurringAppointmentRoot.Recurrence != null ) ? 
								appointment.RecurringAppointmentRoot.Recurrence.Description : string.Empty;
								break;
                            case AppointmentHitTestArea.Location:
                                if ( hasLocation )
                                {
                                    // In OnlyWhenNeeded mode no location tooltip is shown; in
                                    // Always mode the location text is shown only when it is
                                    // clipped, otherwise the full default tooltip is shown.
                                    if ( always )
                                    {
                                        AppointmentLocationUIElement locationElement = this.GetDescendant( typeof( AppointmentLocationUIElement ) ) as AppointmentLocationUIElement;
                                        if ( null != locationElement && !locationElement.IsTextFullyVisible )
                                            text = appointment.Location;
                                        else
                                            showDefaultTooltip = true;
                                    }
                                }
                                break;
							default:
								// Always mode shows the default tooltip at once; OnlyWhenNeeded
								// mode shows it only when one of the checks below finds clipped or
								// missing content.
								showDefaultTooltip = always;

                                // We also need to check if any of the elements got slighly clipped.
                                // 
                                if ( !showDefaultTooltip )
                                {
                                    // A time element that should be present for the current
                                    // time-visibility mode but was not created means it did not
                                    // fit, so the tooltip is needed. Only non-all-day appointments
                                    // are checked.
                                    if ( appointment.IsAllDayEvent == DefaultableBoolean.False )
                                    {
                                        if ( ( ds.TimeVisibility == TimelineViewAppointmentTimeVisibility.StartDateTime
                                              || ds.TimeVisibility == TimelineViewAppointmentTimeVisibility.BothSeparate )
                                              && null == this.GetDescendant( typeof( AppointmentTimeUIElement ),
                                                       AppointmentHitTestArea.Start ) )
                                            showDefaultTooltip = true;
                                        else if ( ( ds.TimeVisibility == TimelineViewAppointmentTimeVisibility.EndDateTime
                                                    || ds.TimeVisibility == TimelineViewAppointmentTimeVisibility.BothSeparate )
                                                    && null == this.GetDescendant( typeof( AppointmentTimeUIElement ),
                                                              AppointmentHitTestArea.End ) )
                                            showDefaultTooltip = true;
                                        else if ( ( ds.TimeVisibility == TimelineViewAppointmentTimeVisibility.BothOnLeft
                                                    || ds.TimeVisibility == TimelineViewAppointmentTimeVisibility.BothOnRight )
                                                    && null == this.GetDescendant( typeof( AppointmentTimeUIElement ),
                                                              AppointmentHitTestArea.StartAndEnd ) )
                                            showDefaultTooltip = true;
                                    }

                                    // Now if the subject is to be displayed and is clipped, show the tool tip.
                                    // 
                                    if ( !showDefaultTooltip && ds.DisplaySubjectResolved )
                                    {
                                        EmbeddableEditorBase embeddableEditor = control.AppointmentEditorResolved;
                                        EmbeddableUIElementBase embeddableUIElement = 
                                            null != embeddableEditor 
                                            ? GetDescendant( embeddableEditor.GetEmbeddableElementType() ) as EmbeddableUIElementBase 
                                            : null;
                                        // A missing subject element counts as clipped, as does
                                        // subject data that is not fully visible.
                                        if ( null == embeddableUIElement || !embeddableUIElement.IsDataFullyVisible )
                                            showDefaultTooltip = true;
                                    }

                                    // Now if the location is to shown and is clipped, show the tool tip.
                                    // 
                                    if ( !showDefaultTooltip && hasLocation && ds.DisplayLocationResolved )
                                    {
                                        AppointmentLocationUIElement locationElement = this.GetDescendant( typeof( AppointmentLocationUIElement ) ) as AppointmentLocationUIElement;
                                        if ( null != locationElement && !locationElement.IsTextFullyVisible )
                                            showDefaultTooltip = true;
                                    }

                                    // Check to see if the remaining elements are being clipped.
									//
                                    if ( !showDefaultTooltip && !always )
                                    {
                                        // Check start time visibility
                                        if ( !StartTimeVisible || !EndTimeVisible )
                                            showDefaultTooltip = true;
                                        // Check if the reminder indicator is visible
                                        //
                                        else if ( TimelineViewReminderIndicatorVisibility.None != ds.ReminderIndicatorVisibility
                                             && appointment.GetHasReminder( true )
                                             && null == this.GetDescendant( typeof( AppointmentTimeUIElement ),
                                                AppointmentHitTestArea.Reminder ) )
                                        {
                                            // This text is not empty, so the composed default text
                                            // below is not used and the tooltip shows only the
                                            // reminder.
                                            text = appointment.Reminder.ToString();
                                            showDefaultTooltip = true;
                                        }
                                        // Check if the recurrence indicator is visible
                                        //
                                        else if ( TimelineViewRecurrenceIndicatorVisibility.None != ds.RecurrenceIndicatorVisibility
                                            && appointment.RecurringAppointmentRoot != null
                                            && appointment.RecurringAppointmentRoot.Recurrence != null
                                            && null == this.GetDescendant( typeof( AppointmentTimeUIElement ),
                                                AppointmentHitTestArea.Recurrence ) )
                                        {
                                            text = appointment.RecurringAppointmentRoot.Recurrence.ToString();
                                            showDefaultTooltip = true;
                                        }
                                    }
                                }
                                
								break;
						}

						// Specific text from an indicator takes precedence; the default text is
						// built only when none was set.
						if ( showDefaultTooltip && string.IsNullOrEmpty( text ) )
						{
                            StringBuilder sb = new StringBuilder();
                            
                            // The default text is the date range, then the subject, then the
                            // location in parentheses on a final line with no trailing newline.
                            sb.AppendLine( GetFormattedDateTimeRange( appointment ) );
                            sb.AppendLine( appointment.Subject );

                            if ( hasLocation )
                                sb.Append( string.Format( "({0})", appointmentLocation ) );

                            text = sb.ToString();
                        }

						break;
					}
					case TimelineViewActivityToolTipVisibility.Never:
					{
						break;
					}
				}

				// Runs in every mode; in Never mode the text is still empty.
				UltraTimelineView.ConfigureToolTipInfo( control, ref toolTipInfoDefault, text );
			}

			return toolTipInfoDefault;
		}

		#endregion // HitTest
        
		#endregion // Methods

		#region Properties

		#region Appointment

		/// <summary>
		/// Returns the appointment that the element represents.
		/// </summary>
		public Appointment Appointment
		{
			// Null when the primary context is not an Appointment; several members here
			// dereference it without a check.
			get { return this.PrimaryContext as Appointment; }
		}

		#endregion // Appointment

        #region Adjustable

        /// <summary>
        /// Overridden. Returns a boolean indicating whether this element can be adjusted.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                UltraTimelineView timelineView = this.TimelineView;
                if ( null == timelineView || timelineView.AllowAppointmentResize == false )
                    return false;

                // Don't allow resizing of locked appointments.
                // 
                Appointment appt = this.Appointment;
                // A missing appointment, a view that disallows resizing, or a locked appointment
                // makes the element non-adjustable.
                return null != appt && ! appt.LockedResolved ;
            }
        }

        #endregion // Adjustable

        #region OnElementAdjustmentStart

        /// <summary>
        /// Notifies the element that an adjustment is starting.
        /// </summary>
        /// <param name="isUpDownAdjustment">True if a height adjustment is being initiated, false otherwise.</param>
        /// <param name="initialUpDownAdjustmentPointInBottomBorder">Whether the mouse cursor location on up/down initial adjustment was in bottom border of the element.</param>
        /// <param name="isLeftRightAdjustment">True if a width adjustment is being initiated, false otherwise.</param>
        /// <param name="initialLeftRightAdjustmentPointInRightBorder">Whether the mouse cursor location on left/right initial adjustment was in right border of the element.</param>
        protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, 
            bool initialUpDownAdjustmentPointInBottomBorder, 
            bool isLeftRightAdjustment, 
            bool initialLeftRightAdjustmentPointInRightBorder )
        {
            Appointment appointment = this.Appointment;
            if ( null == appointment )
                return;

            UltraTimelineView timelineView = this.TimelineView;
            AppointmentResizingManager resizingManager = null != timelineView 
                ? timelineView.AppointmentResizingManager : null;

            // A drag that starts on the right border moves the end time; any other drag moves the
            // start time.
            AppointmentResizeType resizeAppointmentType = initialLeftRightAdjustmentPointInRightBorder 
                ? AppointmentResizeType.AdjustEndDateTime 
                : AppointmentResizeType.AdjustStartDateTime;
            DateTime initialTime = initialLeftRightAdjustmentPointInRightBorder
                ? appointment.EndDateTime : appointment.StartDateTime;

            if ( null != resizingManager )
            {
                // The helper runs only when StartResize accepts. If the Beginning phase returns
                // false the resize is ended at once with true.
                if ( resizingManager.StartResize( this, initialTime, resizeAppointmentType ) )
                {
                    bool continueResize = resizingManager.AppointmentResizingHelper(this, 
                        TimelineViewAdjustableElementResizingPhase.Beginning, UIAction.ElementResizingStart, initialTime);
                    if ( ! continueResize )
                        resizingManager.EndResize( true );
                }
            }
        }

        #endregion // OnElementAdjustmentStart

        #region OnElementAdjusted

        /// <summary>
        /// Notifies the element that an adjustment has occurred.
        /// </summary>
        /// <param name="delta">An value indicating how much the element has been adjusted.</param>
        public override void OnElementAdjusted( Point delta )
        {
            base.OnElementAdjusted( delta );
        }

        #endregion // OnElementAdjusted

        #region OnCaptureAborted

        /// <summary>
        /// Called when mouse capture is aborted while the user is resizing the appointment.
        /// </summary>
        protected override void OnCaptureAborted() 
        {
            UltraTimelineView timelineView = this.TimelineView;
            AppointmentResizingManager resizingManager = null != timelineView ? timelineView.AppointmentResizingManager : null;
            if ( null != resizingManager )
                resizingManager.EndResize( true );
            
            base.OnCaptureAborted();
        }

        #endregion // OnCaptureAborted

        #region OnNewDeltaX

        /// <summary>
        /// Notifies the element that its left and/or right border should be adjusted by the specified delta.
        /// </summary>
        /// <param name="newDeltaX">The desired change (in pixels) in the width of the of the element.</param>
        protected override void OnNewDeltaX( int newDeltaX )
        {
            Appointment appointment = this.Appointment;
            if ( null == appointment )
                return;

            UltraTimelineView timelineView = this.TimelineView;
            AppointmentResizingManager resizingManager = null != timelineView 
                ? timelineView.AppointmentResizingManager : null;

            // The left/right edge flag is taken from the base element state recorded when the drag
            // began.
            AppointmentResizeType resizeAppointmentType = initialLeftRightAdjustmentPointInRightBorder
                ? AppointmentResizeType.AdjustEndDateTime 
                : AppointmentResizeType.AdjustStartDateTime;

            ActivityAreaUIElement areaElement = this.GetAncestor( typeof( ActivityAreaUIElement ) ) as ActivityAreaUIElement;
            if ( null == areaElement )
                return;
            // Uses the live cursor position instead of newDeltaX, so the new time snaps to the
            // nearest time slot under the mouse.
            Point mousePosition = timelineView.PointToClient( Control.MousePosition );
            TimeSlotUIElement nearestSlotElement = areaElement.GetNearestTimeSlotElement( mousePosition );
            if ( null == nearestSlotElement )
                return;

            // A start edge snaps to the slot start, an end edge to the ceiling of the slot end.
            DateTime newResizeTime =
                AppointmentResizeType.AdjustStartDateTime == resizeAppointmentType ?
                    nearestSlotElement.StartTime : ActivityBase.Ceiling( nearestSlotElement.EndTime );

            TimeSpan minAllowedDuration = timelineView.MinimumAppointmentResizeDurationResolved;
            TimeSpan duration = TimeSpan.Zero;
            switch ( resizeAppointmentType )
            {
                case AppointmentResizeType.AdjustStartDateTime:

                    // Keeps at least the minimum duration. For example with an end of 10:00, a
                    // minimum of 30 minutes and a snapped start of 09:45, the start becomes 09:30.
                    duration = appointment.EndDateTime.Subtract( newResizeTime );
                    if ( duration < minAllowedDuration )
                        newResizeTime = appointment.EndDateTime.Subtract( minAllowedDuration );

                    break;
                case AppointmentResizeType.AdjustEndDateTime:

                    duration = newResizeTime.Subtract( appointment.StartDateTime );
                    if ( duration < minAllowedDuration )
                        newResizeTime = appointment.StartDateTime.Add( minAllowedDuration );

                    break;
            }

            if ( null != resizingManager )
            {
                // Drag-scrolling is done before the helper so the view can scroll when the cursor
                // nears an edge.
                resizingManager.DoDragScrollIfNeeded( );
                resizingManager.AppointmentResizingHelper( this, TimelineViewAdjustableElementResizingPhase.Continuing, UIAction.ElementResizing, newResizeTime );
            }
        }

        #endregion // OnNewDeltaX

        #region ApplyAdjustment

        /// <summary>
        /// Overridden. Applies the adjustment.
        /// </summary>
        /// <param name="delta">An value indicating how much the element has been adjusted.</param>
        public override void ApplyAdjustment( Point delta )
        {
            Appointment appointment = this.Appointment;
            if ( null == appointment )
                return;

            UltraTimelineView timelineView = this.TimelineView;
            AppointmentResizingManager resizingManager = null != timelineView 
                ? timelineView.AppointmentResizingManager : null;

            AppointmentResizeType resizeAppointmentType = initialLeftRightAdjustmentPointInRightBorder
                ? AppointmentResizeType.AdjustEndDateTime 
                : AppointmentResizeType.AdjustStartDateTime;
            // The Ending phase passes the appointment's current edge time, which the resizing
            // manager is expected to have updated during the Continuing phase.
            DateTime newResizeTime = initialLeftRightAdjustmentPointInRightBorder
                ? appointment.EndDateTime 
                : appointment.StartDateTime;

            if ( null != resizingManager )
                resizingManager.AppointmentResizingHelper( this, TimelineViewAdjustableElementResizingPhase.Ending, UIAction.ElementResizingEnd, newResizeTime );
        } 

        #endregion // ApplyAdjustment

        #region GetAdjustmentRange

        /// <summary>
        /// Returns the element's range of allowable adjustment.
        /// </summary>
        /// <param name="cursorPos">The current position of the mouse cursor.</param>
        /// <param name="range">The allowable range.</param>
        public override void GetAdjustmentRange( Point cursorPos, out UIElementAdjustmentRangeParams range )
        {
            range = new UIElementAdjustmentRangeParams();
            range.leftRightAdjustmentBar = Rectangle.Empty;
            range.upDownAdjustmentBar = Rectangle.Empty;

            // The left and right limits are the width of the containing activity area.

            ActivityAreaUIElement areaElement = this.GetAncestor( typeof( ActivityAreaUIElement ) ) as ActivityAreaUIElement;
            if ( null != areaElement )
            {
                int width = areaElement.Rect.Width;
            
                // The drag may span one full activity-area width either way; with no area the
                // range stays at its defaults.
                range.maxDeltaLeft = width * -1;
                range.maxDeltaRight = width;
            }
        }

        #endregion // GetAdjustmentRange

        #region SupportsLeftRightAdjustments*

        /// <summary>
        /// Returns whether appointment can be resized from the left border.
        /// </summary>
        protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
        {
            get
            {
                // Only consider the adjustment to be left right if the start time is visible.
                // Don't allow resizing of locked appointments.
                // 
                if ( ! this.StartTimeVisible )
                    return false;
                
                Appointment a = this.Appointment;
                return null == a ? false : ! a.LockedResolved;
            }
        }

        /// <summary>
        /// Returns whether appointment can be resized from the right border.
        /// </summary>
        protected override bool SupportsLeftRightAdjustmentsFromRightBorder
        {
            // Don't allow resizing of locked appointments.
            // 
            get
            {
                // Only consider the adjustment to be left right if the end time is visible.
                // 
                if ( ! this.EndTimeVisible )
                    return false;

                Appointment a = this.Appointment;
                return null == a ? false : ! a.LockedResolved;
            }
        }

        #endregion // SupportsLeftRightAdjustments*

        #endregion // Properties

        #region CreateAccessibleObjectInstance

        internal override AccessibleObject CreateAccessibleObjectInstance()
        {
            // Use a common accessible object wrapper class.
            // 
            AccessibleObjectWrapper wrapper = new AppointmentAccessibleObject(this);
            // The wrapper was just constructed, so the check always passes; the element's
            // accessible object is the wrapper's inner object.
            return null != wrapper ? wrapper.AccessibleObject : null;
        }

        /// <summary>
        /// Provides accessibility support.
        /// </summary>
        public class AppointmentAccessibleObject : ActivityAccessibleObjectBase
        {
            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="element"></param>
            public AppointmentAccessibleObject( AppointmentUIElement element )
                : base( element )
            {
            }

            #endregion // Constructor

            #region Appointment

            private Appointment Appointment
            { 
                get
                {
                    return element.Activity as Appointment;
                }
            }

            #endregion // Appointment

            #region Base Class Overrides

            #region DefaultAction

            /// <summary>
            /// Performs the element's default action.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return Infragistics.Shared.SR.GetString("AppointmentAccessibleObject_DefaultAction");
                }
            }

            #endregion // DefaultAction

            #region DoDefaultAction
            /// <summary>
            /// Performs the element's default action.
            /// </summary>
            public override void DoDefaultAction()
            {
                UltraTimelineView control = element.Control as UltraTimelineView;
                Appointment appt = Appointment;
                if ( null != control && null != appt )
                    control.CalendarInfo.DisplayAppointmentDialog( appt );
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
                    return null != Appointment
                        ? Appointment.Subject
                        : null;
                }

                set
                {
                    // The setter only reaches the base; the getter always returns the subject, or
                    // null when there is no appointment.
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
                    return null != Appointment
                        ? Appointment.Description
                        : null;
                }
            }

            #endregion // Description
            
            #region Value

            /// <summary>
            /// Gets or sets the value of an object.
            /// </summary>
            public override string Value
            {
                get
                {
                    return this.Name;
                }
                set
                {
                    // Value mirrors Name, so setting it goes to the base Name and reading it still
                    // returns the subject.
                    this.Name = value;
                }
            }

            #endregion // Value
            
            #region GetChild

            /// <summary>
            /// Returns the child with the given id.
            /// </summary>
            /// <param name="index">The child id.</param>
            /// <returns></returns>
            public override AccessibleObject GetChild(int index)
            {
                return base.GetChild(index);
            }

            #endregion // GetChild

            #region GetChildCount

            /// <summary>
            /// Returns the number of children for this object.
            /// </summary>
            /// <returns>The child count</returns>
            public override int GetChildCount()
            {
                return base.GetChildCount();
            }

            #endregion // GetChildCount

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

                    Appointment appointment = element.Activity as Appointment;
                    if ( null == appointment )
                        return base.State;

                    // Locked appointments are reported read-only and get none of the selectable,
                    // sizeable or moveable flags.
                    if ( appointment.LockedResolved )
                    {
                        states |= AccessibleStates.ReadOnly;
                    }
                    else
                    {
                        states |= AccessibleStates.Selectable;

                        if ( timelineView.AllowAppointmentResize )
                            states |= AccessibleStates.Sizeable;

                        if ( timelineView.AppointmentDragModeResolved != TimelineViewAppointmentDragMode.NotAllowed )
                            states |= AccessibleStates.Moveable;   
                    }

                    // Selection is reported whether the appointment is locked or not.
                    if ( appointment.Selected )
                        states |= AccessibleStates.Selected;

                    return states;
                }
            }
            #endregion // State

            #endregion // Base Class Overrides
        }
        #endregion // class AppointmentAccessibleObject
    }
	#endregion // AppointmentUIElement Class
}
