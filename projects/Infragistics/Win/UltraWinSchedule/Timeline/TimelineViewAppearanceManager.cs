#region Using directives

using System;

using System.Drawing;
using Infragistics.Win.UltraMonthViewBase;
using Infragistics.Shared;

using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.Timeline;

using Cursor = System.Windows.Forms.Cursor;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
    /// <summary>
    /// TimelineViewAppearanceManager class
    /// </summary>
    internal class TimelineViewAppearanceManager : TimelineControlAppearanceManagerBase
    {
        #region Fields

        /// <summary>
        /// the UltraTimelineView associated with this TimelineViewAppearanceManager
        /// </summary>
        private UltraTimelineView control;

        #endregion Fields
        #region Constructor/Finalizers

        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineViewAppearanceManager"/> class.
        /// </summary>
        /// <param name="control"></param>
        internal TimelineViewAppearanceManager(UltraTimelineView control)
            : base(control)
        {
            this.control = control;
        }

        #endregion Constructor/Finalizers

        #region Methods

            #region Public Methods
                #region Internal Methods

        /// <summary>
        /// Resolves the owner activity area of the timeline view control.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="state">The state.</param>
        public void ResolveOwnerActivityAreaAppearance(Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
        {
            // get general info about the order in which attributes should be resolved
            UltraTimelineViewRole viewRole = this.control.ComponentRole as UltraTimelineViewRole;
            // Tells whether the application style is applied before the control's own settings,
            // after them, or both. Every phase below reads these flags.
            ResolutionOrderInfo resolutionOrder = viewRole.GetResolutionOrderInfo();
            // The owner role styles the activity area. If no style defines it the role may be
            // null, and each phase checks for that before using it.
            UIRole parentRole = viewRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwner);

            // resolve the appearance

            // We will resolve the appearance in successive ordered phases with a
            // specific set of attribute properties being resolved in each phase
            foreach (AppearanceResolutionPhase phase in Enum.GetValues(typeof(AppearanceResolutionPhase)))
                this.ResolveOwnerActivityAreaAppearanceByPhase(owner, viewRole, resolutionOrder, parentRole, ref appearance, 
                                                                    ref requestedProps, phase, state);
        }


        /// <summary>
        /// Resolves the owner activity area of the timeline view control for the specified phase.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="componentRole">The component role.</param>
        /// <param name="resolutionOrder">The resolution order.</param>
        /// <param name="ownerRole">The owner role.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="phase">The phase.</param>
        /// <param name="state">The state.</param>
        private void ResolveOwnerActivityAreaAppearanceByPhase(Owner owner, UltraTimelineViewRole componentRole, 
            ResolutionOrderInfo resolutionOrder, UIRole ownerRole, ref AppearanceData appearance, 
                                ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, RoleState state)
        {
            // determine what attributes to use
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;

            // Active is tested as a bit, so a state that is both Active and HotTracking still
            // counts as active.
            bool isActive = (state & RoleState.Active) == RoleState.Active;



            // get control information

            // get the state
            RoleState holidayState = RoleState.Normal;


            bool viewStyleIsOffice2007 = this.control.ViewStyleResolved == ViewStyle.Office2007;
            UltraCalendarLook calendarLook = this.control.CalendarLook;

            // get the office2007 color scheme
            Outlook2007ColorScheme office2007ColorScheme = null;
            // With no owner the default scheme is used, so the Office2007 colors stay defined for
            // ownerless areas.
            if (viewStyleIsOffice2007)
                office2007ColorScheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes) :
                        calendarLook.Outlook2007ColorSchemes.DefaultScheme;                


           
            // ok, now resolve the appearance
            AppearanceData tmpAppearance = new AppearanceData();
            switch (phase)
            {
                case AppearanceResolutionPhase.Active:
                    {
                        // Returning here only skips this phase. The caller's loop still runs
                        // General and Final.
                        if (!isActive)
                            return;

                        // get the proper state
                        holidayState = RoleState.Active;
                        
                        // step 3: resolve from the supplied style (before)
                        if (useStyleBefore || useStyleAfter)
                        {
                            if (ownerRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(ownerRole, holidayState, ref appearance, ref requestedProps);
                        }

                        if (viewStyleIsOffice2007)
                        {
                            // The active area takes the current day border color. Because this
                            // phase runs before Final, it wins over the plain owner border color
                            // set there.
                            if (office2007ColorScheme != null)
                                tmpAppearance.BorderColor = office2007ColorScheme.CurrentDayBorderColor;
                        }
                        

                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }

                case AppearanceResolutionPhase.General:
                    {
                        holidayState = RoleState.Normal;

                        // step 5: resolve from the supplied style (after)
                        if ((useStyleBefore || useStyleAfter) && ownerRole != null)
                            ApplicationStylingUtilities.ResolveAppearance(ownerRole, holidayState, ref appearance, ref requestedProps);

                        break;
                    }

                // Final supplies defaults only for properties that every earlier source left
                // unresolved.
                case AppearanceResolutionPhase.Final:
                    {
                        if (viewStyleIsOffice2007)
                        {
                            tmpAppearance.BackColor = Color.White;

                            if (office2007ColorScheme != null)
                                tmpAppearance.BorderColor = office2007ColorScheme.OwnerBorderColor;
                        }
                        else
                        {
                            tmpAppearance.BackColor = SystemColors.Window;
                            tmpAppearance.BorderColor = SystemColors.ControlDarkDark;
                        }

                        // A transparent second border color keeps the border a single color when
                        // nothing else set one.
                        tmpAppearance.BorderColor2 = Color.Transparent;
                        

                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Resolves the owner headers
        /// </summary>
        /// <param name="owner">The owner for which the header should be resolved</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="headerState">State of the header.</param>
        /// <param name="isMeasurement">NA</param>
        public void ResolveOwnerHeaderAppearance(Owner owner, ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, RoleState headerState, bool isMeasurement )
        {
            // get general info about the order in which attributes should be resolved
            UltraTimelineViewRole viewRole = this.control.ComponentRole as UltraTimelineViewRole;
            ResolutionOrderInfo resolutionOrder = viewRole.GetResolutionOrderInfo();
            // Owner headers are styled through the header role, not the activity area's owner
            // role.
            UIRole parentRole = viewRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader);

            // If we're in measure mode, set the font properties
            // that need to be requested
            if (isMeasurement)
            {
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps |= Infragistics.Win.AppearancePropFlags.FontBold;
                appearance.FontData.Italic = DefaultableBoolean.True;
                requestedProps |= Infragistics.Win.AppearancePropFlags.FontItalic;
                appearance.FontData.Underline = DefaultableBoolean.True;
                requestedProps |= Infragistics.Win.AppearancePropFlags.FontUnderline;
            }

            // resolve the appearance

            // We will resolve the appearance in successive ordered phases with a
            // specific set of attribute properties being resolved in each phase
            foreach (AppearanceResolutionPhase phase in Enum.GetValues(typeof(AppearanceResolutionPhase)))
                this.ResolveOwnerHeaderAppearanceByPhase(owner, viewRole, resolutionOrder, parentRole, ref appearance,
                    ref requestedProps, phase, headerState, isMeasurement);
        }

        /// <summary>
        /// Resolves the owner headers for a specified phase
        /// </summary>
        /// <param name="owner">The owner for which the header should be resolved</param>
        /// <param name="componentRole">The component role.</param>
        /// <param name="resolutionOrder">The resolution order.</param>
        /// <param name="ownerRole">The owner role.</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="phase">The phase.</param>
        /// <param name="headerState">State of the header.</param>
        /// <param name="isMeasurement">NA</param>
        private void ResolveOwnerHeaderAppearanceByPhase(Owner owner, UltraTimelineViewRole componentRole,
            ResolutionOrderInfo resolutionOrder, UIRole ownerRole, ref AppearanceData appearance,
                                ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, RoleState headerState,
            bool isMeasurement)
        {
            // Insure we have a font size being requested, since we may
			// be measuring the item to determine the size of the headers.
            bool FontSizeRequested = ((requestedProps & AppearancePropFlags.FontSize) == AppearancePropFlags.FontSize);

            // determine what attributes to use
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;
            bool hotTracking = (headerState & RoleState.HotTracking) == RoleState.HotTracking;
            bool isActive = (headerState & RoleState.Active) == RoleState.Active;

            // get control information

            // get the state
            RoleState state = RoleState.Normal;

            // check for office2007ui
            bool viewStyleIsOffice2007 = this.control.ViewStyleResolved == ViewStyle.Office2007;

            // get the calendar look
            UltraCalendarLook calendarLook = this.control.CalendarLook;

            // get the office2007 color scheme
            Outlook2007ColorScheme office2007ColorScheme = null;
            if (viewStyleIsOffice2007)
                office2007ColorScheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes) :
                        calendarLook.Outlook2007ColorSchemes.DefaultScheme;                


            // get the text orientation of the owner headers
            TextOrientationInfo textOrientationInfo = this.control.OwnerHeaderTextOrientationResolved;
            int textOrientationDegrees = textOrientationInfo.Degrees;
            bool isVerticalFlow = textOrientationInfo.FlowDirection == TextFlowDirection.Vertical;
            bool is90Rotate = textOrientationDegrees == 90;
            bool isNeg90Rotate = textOrientationDegrees == -90;

            // ok, now resolve the appearance  
            AppearanceData tmpAppearance = new AppearanceData();
            AppearancePropFlags tmpRequestedProps;
            UIRole actualRole;
            switch (phase)
                 {
                     case AppearanceResolutionPhase.HotTracking:
                         {
                             // only if hot tracking and not measuring
                             if (!hotTracking || isMeasurement)
                                 break;

                             // get the proper state
                             state = RoleState.HotTracking;

                             // step 1: resolve from the supplied style (before)
                             if (useStyleBefore && ownerRole != null)
                                 ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);

                             // step 5: resolve from the supplied style (after)
                             if (useStyleAfter && ownerRole != null)
                                 ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);

                             if (viewStyleIsOffice2007 && office2007ColorScheme != null)
                             {
                                 // reverse the header gradient of an inactive header
                                 if (!isActive)
                                 {
                                     tmpAppearance.BackColor = office2007ColorScheme.OwnerHeaderBackColor2;
                                     tmpAppearance.BackColor2 = office2007ColorScheme.OwnerHeaderBackColor;
                                 }

                                 // do the final merge into the return value
                                 AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);
                             }

                             break;
                         }

                    case AppearanceResolutionPhase.Active:
                         {
                             // only if active and not measuring
                             if (!isActive || isMeasurement)
                                 break;

                             // get the proper state
                             state = RoleState.Active;

                             // step 1: resolve from the supplied style (before)
                             if (useStyleBefore && ownerRole != null)
                                 ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);

                             // step 2: resolve from the control info (before)
                             if (useControlInfo && this.control.HasActiveOwnerHeaderAppearance)
                                 this.control.ActiveOwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);

                             // step 3: resolve from the supplied style (after)
                             if (useStyleAfter && ownerRole != null)
                                 ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);

                             if (viewStyleIsOffice2007 && office2007ColorScheme != null)
                             {
                                 // The active header also takes hot tracking colors when both
                                 // states are set, because the HotTracking phase above leaves an
                                 // active header's back colors unset.
                                 tmpAppearance.BackColor = hotTracking ? office2007ColorScheme.CurrentDayHotTrackingHeaderBackColor :
                                                                office2007ColorScheme.CurrentDayHeaderBackColor;
                                 
                                 tmpAppearance.BackColor2 = hotTracking ? office2007ColorScheme.CurrentDayHotTrackingHeaderBackColor2 :
                                                                office2007ColorScheme.CurrentDayHeaderBackColor2;

                                 tmpAppearance.ForeColor = Color.Black;
                                 tmpAppearance.BorderColor = office2007ColorScheme.CurrentDayBorderColor;
                             }

                             // The bold default for the active header comes before General and
                             // Final, so an active header is bold unless a higher source already
                             // set Bold.
                             tmpAppearance.FontData.Bold = DefaultableBoolean.True;

                             // do the final merge into the return value
                             AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                             break;
                         }

                    case AppearanceResolutionPhase.General:
                         {
                             // get the state (not used in general case as no states
                             state = RoleState.Normal;

                        // step 3: resolve from the supplied style (before)
                             if (useStyleBefore  && ownerRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);

                             // step 4: resolve from the control info
				             // Always resolve this one, since headerappearances
				             // are normally not applied to the entire control
				             if ( useControlInfo )
				             {
                            // While measuring, the owner's own header appearance is ignored, so
                            // every header measures from the same shared settings.
                            if (!isMeasurement)
                            {
                                // resolve from the control
                                if ((owner != null) && owner.HasHeaderAppearance)
                                    owner.HeaderAppearance.MergeData(ref appearance, ref requestedProps);
					             }

					             // Now resolve from the owner Header, 
					             // then from the owner specific header 
                            if (this.control.HasOwnerHeaderAppearance)
                                 this.control.OwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);

                            if (calendarLook.HasOwnerHeaderAppearance)
                                calendarLook.OwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);

				             }

                             // step 5: resolve from the supplied style (after)
                             if (useStyleAfter && ownerRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);

                        tmpAppearance.TextHAlign = HAlign.Center;
                        tmpAppearance.TextVAlign = VAlign.Middle;

                        // Example: at 90 degrees the image sits centered and at the bottom, at -90
                        // degrees centered and at the top, and unrotated horizontal text puts it
                        // left and middle.
                        tmpAppearance.ImageHAlign =
                            isVerticalFlow || is90Rotate || isNeg90Rotate
                                ? HAlign.Center
                                : HAlign.Left;

                        tmpAppearance.ImageVAlign = is90Rotate ? VAlign.Bottom : isNeg90Rotate ? VAlign.Top : VAlign.Middle;

                             // do the final merge into the return value
                             AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                             break;
                         }

                    // Only the properties that are inherited from the control
                    // (InheritableControlProperties) are resolved here. They are split off into
                    // tmpRequestedProps and removed from requestedProps so the control-wide role
                    // and appearance cannot touch anything else.
                    case AppearanceResolutionPhase.Control:
                         {
                             // get the properties that are inherited
                        tmpRequestedProps = TimelineControlAppearanceManagerBase.InheritableControlProperties;
                        // Example: if BackColor and ForeColor are requested and only ForeColor is
                        // inheritable, only ForeColor is offered to the control area. BackColor
                        // waits for Final.
                        tmpRequestedProps &= requestedProps;

                        requestedProps &= ~tmpRequestedProps;
                        actualRole = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

                             // get the state (not used in control case).
                             state = RoleState.Normal;

                             // step 3: resolve from the supplied style (before)
                             if (useStyleBefore)
                            ApplicationStylingUtilities.ResolveAppearance(actualRole, state,
                                                                          ref appearance, ref tmpRequestedProps);

                             // step 4: resolve from the control info
                             if (useControlInfo && this.control.HasAppearance)
                                 this.control.Appearance.MergeData(ref appearance, ref tmpRequestedProps);

                             // step 5: resolve from the supplied style (after)
                             if (useStyleAfter)
                            ApplicationStylingUtilities.ResolveAppearance(actualRole, state,
                                                                          ref appearance, ref tmpRequestedProps);

                        // Whatever inheritable property the control sources left unresolved is
                        // requested again, so Final can still supply a default for it.
                        requestedProps |= tmpRequestedProps;

                             break;
                         }

                    case AppearanceResolutionPhase.Final:
                         {
                             // if appearance properties are still unresolved, use deafult values
                        if (viewStyleIsOffice2007 && office2007ColorScheme != null)
                        {
                            tmpAppearance.BackColor = office2007ColorScheme.OwnerHeaderBackColor;
                            tmpAppearance.BackColor2 = office2007ColorScheme.OwnerHeaderBackColor2;
                            // A horizontal gradient between the two owner header colors gives the
                            // Office2007 header its shaded look. The HotTracking phase swaps those
                            // colors.
                            tmpAppearance.BackGradientStyle = GradientStyle.Horizontal;

                            tmpAppearance.ForeColor = office2007ColorScheme.OwnerForeColor;
                            tmpAppearance.BorderColor = office2007ColorScheme.OwnerBorderColor;
                            tmpAppearance.BorderColor2 = Color.Transparent;
                        }
                        else
                        {
                            tmpAppearance.BackColor = SystemColors.Control;
                            tmpAppearance.ForeColor = SystemColors.ControlText;
                        }

                        // UseAlphaLevel makes the themed header drawing honor alpha levels, so it
                        // blends with these colors instead of painting over them.
                        tmpAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;

                             // do the final merge into the return value
                             AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                             break;
                         }

                     default:
                         break;
                 }
            
            // If the font size was requested and we're resolving on a phase
            // other than General, Control or Final, unset the 
            // SizeIsInPoints flag since we always want to use absolute
            // sizes at this point so we can accurately determine 
            // horz spacing between our headers based on a certain
            // point amount from left-right edge of boundingbox.
            if (FontSizeRequested && phase != AppearanceResolutionPhase.General && phase != AppearanceResolutionPhase.Control && phase != AppearanceResolutionPhase.Final)
            {
                appearance.FontData.SizeInPoints = 0;
                requestedProps |= AppearancePropFlags.FontSize;
            }       
		}            

        /// <summary>
        /// Resolves the header appearance.
        /// </summary>
        /// <param name="interval">The interval.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        public override void ResolveDateTimeIntervalLabelAppearance(DateTimeInterval interval, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // get general info about the order in which attributes should be resolved
            UltraTimelineViewRole viewRole = this.control.ComponentRole as UltraTimelineViewRole;
            ResolutionOrderInfo resolutionOrder = viewRole.GetResolutionOrderInfo();
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;


            RoleState state = RoleState.Normal;


            // get the parent role
            UIRole parentRole = viewRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewDateTimeIntervalLabel);

            // determine if office2007
            bool viewStyleIsOffice2007 = this.control.ViewStyleResolved == ViewStyle.Office2007;
            UltraCalendarLook calendarLook = this.control.CalendarLook;
            // Interval labels are not tied to an owner, so they always use the default Office2007
            // scheme.
            Outlook2007ColorScheme office2007ColorScheme = viewStyleIsOffice2007 ? calendarLook.Outlook2007ColorSchemes.DefaultScheme : null;


            // time to resolve the appearance

            // from the style before
            if (useStyleBefore && parentRole != null)
                ApplicationStylingUtilities.ResolveAppearance(parentRole, state, ref appearance, ref requestedProps);


            // from the control AFTER the style
            if (useControlInfo && interval != null && interval.HasLabelAppearance)
                interval.LabelAppearance.MergeData(ref appearance, ref requestedProps);

            // do the style sheet again
            if (useStyleAfter && parentRole != null)
                ApplicationStylingUtilities.ResolveAppearance(parentRole, state, ref appearance, ref requestedProps);

            // finally, merge our defaults into the appearance
            AppearanceData tmpAppearance = new AppearanceData();

            // A transparent, gradient-free back lets the band behind the label show through.
            tmpAppearance.BackColor = Color.Transparent;
            tmpAppearance.BackGradientStyle = GradientStyle.None;

            tmpAppearance.TextHAlign = HAlign.Center;
            tmpAppearance.TextVAlign = VAlign.Middle;



            AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

            // Column header resolution runs after the label defaults, so it can only fill
            // properties those defaults left unset, such as fonts.
            this.ResolveColumnHeaderAppearance(interval, ref appearance, ref requestedProps, RoleState.Normal, false);

            // Fix appearances for column header properties by 
            // un-setting bits as neccessary to make call to resolveHeaderAppearance valid.
            requestedProps &= InheritableControlProperties;

            // tmpAppearance still holds the earlier defaults. Merging it again only adds
            // properties still requested, so the color chosen here supplies the text color when
            // nothing else did.
            if (viewStyleIsOffice2007 && office2007ColorScheme != null)
            {
                tmpAppearance.ForeColor = office2007ColorScheme.ControlForeColor;
                tmpAppearance.BorderColor2 = Color.Transparent;
            }
            else
                tmpAppearance.ForeColor = SystemColors.ControlText;

            AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);
        }

        /// <summary>
        /// Resolves the appointment appearance.
        /// </summary>
        /// <param name="appointment">The appointment.</param>
        /// <param name="appointmentState">State of the appointment.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        public void ResolveAppointmentAppearance(Appointment appointment, RoleState appointmentState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Without a context the appointment is resolved as a whole, not as a start or end time
            // label, and not in measuring mode.
            this.ResolveAppointmentAppearance(appointment, appointmentState, ref appearance, ref requestedProps, false);
        }

        /// <summary>
        /// Resolves the appointment appearance.
        /// </summary>
        /// <param name="appointment">The appointment.</param>
        /// <param name="appointmentState">State of the appointment.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="context">The context.</param>
        public void ResolveAppointmentAppearance(Appointment appointment, RoleState appointmentState, ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, AppointmentAppearanceResolutionContext context)
        {
            this.ResolveAppointmentAppearance(appointment, appointmentState, ref appearance, ref requestedProps, context, false);
        }

        /// <summary>
        /// Resolves the appointment appearance.
        /// </summary>
        /// <param name="appointment">The appointment.</param>
        /// <param name="appointmentState">State of the appointment.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="isMeasurement">if set to <c>true</c> [is measurement].</param>
        public void ResolveAppointmentAppearance(Appointment appointment, RoleState appointmentState, ref AppearanceData appearance,
                                                    ref AppearancePropFlags requestedProps, bool isMeasurement)
        {
            // The default context is Appointment. It is neither Subject nor a time slot, so the
            // Final phase leaves the font normal weight and uses the ordinary text color.
            this.ResolveAppointmentAppearance(appointment, appointmentState, ref appearance, ref requestedProps,
                AppointmentAppearanceResolutionContext.Appointment, isMeasurement);
        }

        /// <summary>
        /// Resolves the appointment appearance.
        /// </summary>
        /// <param name="appointment">The appointment.</param>
        /// <param name="appointmentState">State of the appointment.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="context">The context.</param>
        /// <param name="isMeasurement">if set to <c>true</c> [is measurement].</param>
        public void ResolveAppointmentAppearance(Appointment appointment, RoleState appointmentState, ref AppearanceData appearance,
                                                    ref AppearancePropFlags requestedProps, AppointmentAppearanceResolutionContext context, bool isMeasurement)
        {
            // get general info about the order in which attributes should be resolved
            UltraTimelineViewRole viewRole = this.control.ComponentRole as UltraTimelineViewRole;
            ResolutionOrderInfo resolutionOrder = viewRole.GetResolutionOrderInfo();

            // determine if we are resolving alldayevent
            bool allDayEvent = appointment != null ? appointment.AllDayEvent : false;

            // get the proper role
            UIRole allDayEventRole = isMeasurement || !allDayEvent ? null : viewRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAllDayEvent);
            UIRole appointmentRole = isMeasurement ? null : viewRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAppointment);

            // If we're in measure mode, set the font properties
            // that need to be requested
            if (isMeasurement)
            {
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps |= Infragistics.Win.AppearancePropFlags.FontBold;
                appearance.FontData.Italic = DefaultableBoolean.True;
                requestedProps |= Infragistics.Win.AppearancePropFlags.FontItalic;
                appearance.FontData.Underline = DefaultableBoolean.True;
                requestedProps |= Infragistics.Win.AppearancePropFlags.FontUnderline;
            }

            // We will resolve the appearance in successive ordered phases with a
            // specific set of attribute properties being resolved in each phase
            foreach (AppearanceResolutionPhase phase in Enum.GetValues(typeof(AppearanceResolutionPhase)))
                this.ResolveAppointmentAppearanceByPhase(appointment, appointmentState, viewRole,
                    resolutionOrder, appointmentRole, allDayEventRole, 
                    ref appearance, ref requestedProps, phase, context, isMeasurement);

        }


        /// <summary>
        /// Resolves the appointment appearance for a specified phase 
        /// </summary>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="appointment">The appointment.</param>
        /// <param name="appointmentState">State of the appointment.</param>
        /// <param name="componentRole">The component role.</param>
        /// <param name="resolutionOrder">The resolution order.</param>
        /// <param name="appointmentRole">The appointment role.</param>
        /// <param name="phase">The phase.</param>
        /// <param name="allDayEventRole">The all day event role.</param>
        /// <param name="context">The context.</param>
        /// <param name="isMeasurement">NA</param>
        private void ResolveAppointmentAppearanceByPhase(Appointment appointment, RoleState appointmentState, UltraTimelineViewRole componentRole, ResolutionOrderInfo resolutionOrder,
                                            UIRole appointmentRole, UIRole allDayEventRole,
                                            ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
                                            AppearanceResolutionPhase phase, AppointmentAppearanceResolutionContext context, bool isMeasurement)
        {
            // Location display comes from the view's appointment display settings, not from the
            // appointment.
            Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDisplaySettings displaySettings = this.control.AppointmentDisplaySettings;
            // Insure we have a font size being requested, since we may
            // be measuring the item to determine the size of the headers.
            bool FontSizeRequested = ((requestedProps & AppearancePropFlags.FontSize) == AppearancePropFlags.FontSize);

            // determine what attributes to use
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;
            bool allDayEvent = appointment != null && appointment.AllDayEvent;
            bool focused = (appointmentState & RoleState.Selected) == RoleState.Selected;
            bool isEditing = (appointmentState & RoleState.EditMode) == RoleState.EditMode;
            // LockedResolved decides whether Final uses the gray text color.
            bool locked = appointment != null && appointment.LockedResolved;
            
            // An empty or missing location counts as not displayed, so centered text stays
            // centered.
            bool displayLocation = appointment != null &&
                                    !string.IsNullOrEmpty(appointment.Location) &&
                                    displaySettings.DisplayLocationResolved;
            

            // get control information

            // get the state
            RoleState state = RoleState.Normal;

            // check for office2007ui
            Owner owner = appointment != null ? appointment.Owner : null;

            bool viewStyleIsOffice2007 = this.control.ViewStyleResolved == ViewStyle.Office2007;
            
            // get the calendar look
            UltraCalendarLook calendarLook = this.control.CalendarLook;

            // get the office2007 color scheme
            Outlook2007ColorScheme office2007ColorScheme = null;
            if (viewStyleIsOffice2007)
                office2007ColorScheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes) :
                        calendarLook.Outlook2007ColorSchemes.DefaultScheme;

            // ok, now resolve the appearance  
            AppearanceData tmpAppearance = new AppearanceData();
            AppearancePropFlags tmpRequestedProps;
            switch (phase)
            {
                case AppearanceResolutionPhase.EditMode:
                    {
                        // get the proper state
                        state = RoleState.EditMode;

                        // only if editing
                        if (!isEditing)
                            break;

                        // step 1: resolve from the supplied style (before)
                        if (useStyleBefore)
                        {
                            // The all-day event role is consulted before the generic appointment
                            // role, so its values win for an all-day event.
                            if (allDayEvent && allDayEventRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(allDayEventRole, state, ref appearance, ref requestedProps);

                            if (appointmentRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(appointmentRole, state, ref appearance, ref requestedProps);
                        }

                        // step 2: resolve from the control info (combination)
                        if (useControlInfo)
                        {
                            // Owner stuff should be resolved, but not the 
                            // MonthView stuff, or apply style stuff
                            if (!isMeasurement && appointment != null)
                                appointment.ResolveAppearance(ref appearance, ref requestedProps);
                            
                            // Now all the stuff not resolved in the Appointment.ResolveAppearance, specifically 
                            // The Active Appointment Appearance in ResolveAppointmentAreaAppearance
                            calendarLook.internalResolveAppointmentAppearance(componentRole, appointment,
                                                                                ref appearance, ref requestedProps,
                                                                                state);
                        }

                        if (useStyleAfter)
                        {
                            // step 3: resolve from the supplied style (after)
                            if (allDayEvent && allDayEventRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(allDayEventRole, state, ref appearance, ref requestedProps);

                            if (appointmentRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(appointmentRole, state, ref appearance, ref requestedProps);
                        }

                        // An appointment being edited aligns its text to the left, where the
                        // editor starts.
                        tmpAppearance.TextHAlign = HAlign.Left;

                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }

                case AppearanceResolutionPhase.Selected:
                    {
                        // get the proper state
                        state = RoleState.Selected;

                        // only if focused
                        if (!focused)
                            break;

                        // step 1: resolve from the supplied style (before)
                        if ((useStyleBefore))
                        {
                            if (allDayEvent && allDayEventRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(allDayEventRole, state, ref appearance, ref requestedProps);

                            if (appointmentRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(appointmentRole, state, ref appearance, ref requestedProps);
                        }

                        // step 2: resolve from the control info (combination)
                        if (useControlInfo)
                        {
                            // The selected state gets only the calendar look's appearances. The
                            // appointment's own appearance is left to the General phase, so
                            // selection styling wins.
                            calendarLook.internalResolveAppointmentAppearance(componentRole, appointment, 
                                                                            ref appearance, ref requestedProps, state);
                        }

                        // step 3: resolve from the supplied style (after)
                        if (useStyleAfter)
                        {
                            if (allDayEvent && allDayEventRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(allDayEventRole, state, ref appearance, ref requestedProps);

                            if (appointmentRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(appointmentRole, state, ref appearance, ref requestedProps);
                        }

                        // A black or control-text border marks a selected appointment or holiday,
                        // unless a higher source already set one.
                        tmpAppearance.BorderColor = viewStyleIsOffice2007 ? Color.Black : SystemColors.ControlText;

                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }
                case AppearanceResolutionPhase.General:
                    {
                        // get the state (not used in general case as no states)
                        state = RoleState.Normal;

                        // step 3: resolve from the supplied style (before)
                        if (useStyleBefore)
                        {
                            if (allDayEvent && allDayEventRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(allDayEventRole, state, ref appearance, ref requestedProps);

                            if (appointmentRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(appointmentRole, state, ref appearance, ref requestedProps);
                        }

                        // step 4: resolve from the control info
                        if (useControlInfo)
                        {
                            // The component role is passed as null here. While measuring the
                            // appointment is also withheld, so only the shared appointment
                            // appearances apply.
                            calendarLook.internalResolveAppointmentAppearance(null, !isMeasurement ? appointment : null, 
                                                                                ref appearance, ref requestedProps, state);
                        }

                        // step 5: resolve from the supplied style (after)
                        if (useStyleAfter)
                        {
                            if (allDayEvent && allDayEventRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(allDayEventRole, state, ref appearance, ref requestedProps);

                            if (appointmentRole != null)
                                ApplicationStylingUtilities.ResolveAppearance(appointmentRole, state, ref appearance, ref requestedProps);
                        }

                        break;
                    }

                case AppearanceResolutionPhase.Control:
                    {
                        // get the properties that are inherited
                        tmpRequestedProps = TimelineControlAppearanceManagerBase.InheritableControlProperties;
                        tmpRequestedProps &= requestedProps;
                        // Same split as in the header Control phase: only inheritable properties
                        // are offered to the control area's role and appearance.
                        requestedProps &= ~tmpRequestedProps;
                        UIRole actualRole = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

                        // get the state (not used in control case, since no state involved here)
                        state = RoleState.Normal;

                        // step 3: resolve from the supplied style (before)
                        if (useStyleBefore)
                            ApplicationStylingUtilities.ResolveAppearance( actualRole, state,
                                                                        ref appearance, ref tmpRequestedProps );

                        // step 4: resolve from the control info
                        if (useControlInfo && this.control.HasAppearance)
                            this.control.Appearance.MergeData(ref appearance, ref tmpRequestedProps);

                        // step 5: resolve from the supplied style (after)
                        if (useStyleAfter)
                            ApplicationStylingUtilities.ResolveAppearance(actualRole, state,
                                                                        ref appearance, ref tmpRequestedProps);

                        requestedProps |= tmpRequestedProps;

                        break;
                    }

                case AppearanceResolutionPhase.Final:
                    {
                        // if appearance properties are still unresolved, use deafult values
                        if (viewStyleIsOffice2007 && office2007ColorScheme != null)
                        {
                            // An appointment being edited gets a flat white back with no second
                            // color or gradient, so the editor reads as plain.
                            tmpAppearance.BackColor = isEditing ? Color.White : office2007ColorScheme.AppointmentBackColor;
                            tmpAppearance.BackColor2 = isEditing ? Color.Empty : office2007ColorScheme.AppointmentBackColor2;
                            // All-day events also drop the gradient and fill with their first back
                            // color.
                            tmpAppearance.BackGradientStyle = isEditing || allDayEvent ? GradientStyle.None : GradientStyle.Vertical;

                            tmpAppearance.BorderColor = office2007ColorScheme.AppointmentBorderColor;
                            tmpAppearance.BorderColor2 = Color.Transparent;

                            // Time labels such as start or end take the selected time slot color
                            // as their text color, so they stand apart from the subject.
                            bool isTimeSlot = context == AppointmentAppearanceResolutionContext.StartAndEndTime
                                                                    || context == AppointmentAppearanceResolutionContext.StartTime
                                                                    || context == AppointmentAppearanceResolutionContext.EndTime;
                            tmpAppearance.ForeColor = isTimeSlot ? office2007ColorScheme.SelectedTimeSlotBackColor :
                                                            locked ? SystemColors.GrayText : Color.Black;
                        }
                        else
                        {
                            tmpAppearance.BackColor = focused || isEditing ? SystemColors.Window : SystemColors.Control;
                            tmpAppearance.ForeColor = locked ? SystemColors.GrayText : SystemColors.ControlText;
                        }

                        tmpAppearance.ImageVAlign = VAlign.Middle;
                        tmpAppearance.TextVAlign = VAlign.Middle;

                        // Start time text hugs the left edge and end time text the right edge,
                        // matching where each label sits in the appointment. Other contexts center
                        // unless editing.
                        switch (context)
                        {
                            case AppointmentAppearanceResolutionContext.EndTime:
                                tmpAppearance.TextHAlign = HAlign.Right;
                                break;
                            case AppointmentAppearanceResolutionContext.StartTime:
                                tmpAppearance.TextHAlign = HAlign.Left;
                                break;
                            default:
                                tmpAppearance.TextHAlign = isEditing ? HAlign.Left : HAlign.Center;
                                break;
                        }

                        // A centered subject moves to the left when a location is shown, so both
                        // fit in one line.
                        if (tmpAppearance.TextHAlign == HAlign.Center)
                        {
                            if (displayLocation)
                                tmpAppearance.TextHAlign = HAlign.Left;
                        }

                        // Don't want to resolve bold when measuring.
                        if (!isMeasurement)
                        {                        
                            // Only the Subject context may be bold, and only in Office2007. Time
                            // labels and editing text are forced to normal weight.
                            if (isEditing || context != AppointmentAppearanceResolutionContext.Subject)
                                tmpAppearance.FontData.Bold = DefaultableBoolean.False;
                            else if (context == AppointmentAppearanceResolutionContext.Subject)
                                tmpAppearance.FontData.Bold = viewStyleIsOffice2007 ? DefaultableBoolean.True : DefaultableBoolean.Default;
                        }

                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }

                default:
                    break;
            }

            // If the font size was requested and we're resolving on a phase
            // other than General, Control or Final, unset the 
            // SizeIsInPoints flag since we always want to use absolute
            // sizes at this point so we can accurately determine 
            // horz spacing between our headers based on a certain
            // point amount from left-right edge of boundingbox.
            if (FontSizeRequested && phase != AppearanceResolutionPhase.General && phase != AppearanceResolutionPhase.Control && phase != AppearanceResolutionPhase.Final)
            {
                appearance.FontData.SizeInPoints = 0;
                requestedProps |= AppearancePropFlags.FontSize;
            }        
        }
        
        /// <summary>
        /// Resolves the holiday appearance
        /// </summary>
        /// <param name="holiday">The holiday for which the appearance should be resolved</param>
        /// <param name="holidayState">State of the holiday.</param>
        /// <param name="context">The context</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">The requested props.</param>
        public void ResolveHolidayAppearance(Holiday holiday, RoleState holidayState, HolidayAppearanceResolutionContext context, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // This overload never measures.
            this.ResolveHolidayAppearance(holiday, holidayState, ref appearance, ref requestedProps, context, false);
        }

        /// <summary>
        /// Resolves the holiday appearance
        /// </summary>
        /// <param name="holiday">The holiday for which the appearance should be resolved</param>
        /// <param name="holidayState">State of the holiday.</param>
        /// <param name="context">The context</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="isMeasurement">NA</param>
        public void ResolveHolidayAppearance(Holiday holiday, RoleState holidayState, HolidayAppearanceResolutionContext context, 
            ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isMeasurement)
        {
            this.ResolveHolidayAppearance(holiday, holidayState, ref appearance, ref requestedProps, context, isMeasurement);
        }

        /// <summary>
        /// Resolves the holiday appearance
        /// </summary>
        /// <param name="holiday">The holiday for which the appearance should be resolved</param>
        /// <param name="holidayState">State of the holiday.</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="context">The context</param>
        /// <param name="isMeasurement">if set to <c>true</c> [is measurement].</param>
        public void ResolveHolidayAppearance(Holiday holiday, RoleState holidayState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
            HolidayAppearanceResolutionContext context, bool isMeasurement)
        {
            // Measuring a holiday uses the appointment measurement with no appointment, so
            // holidays and appointments share one height.
            if (isMeasurement)
            {
                this.ResolveAppointmentAppearance(null, RoleState.Normal, ref appearance, ref requestedProps, isMeasurement);
                return;
            }
            
            // get general info about the order in which attributes should be resolved
            UltraTimelineViewRole viewRole = this.control.ComponentRole as UltraTimelineViewRole;
            ResolutionOrderInfo resolutionOrder = viewRole.GetResolutionOrderInfo();

            // Holidays have their own role, used in every phase except Control.
            UIRole holidayRole = viewRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleHoliday);



            // We will resolve the appearance in successive ordered phases with a
            // specific set of attribute properties being resolved in each phase
            foreach (AppearanceResolutionPhase phase in Enum.GetValues(typeof(AppearanceResolutionPhase)))
                this.ResolveHolidayAppearanceByPhase(holiday, holidayState, viewRole, resolutionOrder, holidayRole,
                    ref appearance, ref requestedProps, phase, context);
        }

        /// <summary>
        /// Resolves the holiday appearance for the given phase.
        /// </summary>
        /// <param name="holiday">The holiday.</param>
        /// <param name="holidayState">State of the holiday.</param>
        /// <param name="componentRole">The component role.</param>
        /// <param name="resolutionOrder">The resolution order.</param>
        /// <param name="holidayRole">The holiday role.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="phase">The phase.</param>
        /// <param name="context">The context.</param>
        private void ResolveHolidayAppearanceByPhase(Holiday holiday, RoleState holidayState, UltraTimelineViewRole componentRole, ResolutionOrderInfo resolutionOrder, UIRole holidayRole, 
            ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, HolidayAppearanceResolutionContext context)
        {
            // Insure we have a font size being requested, since we may
            // be measuring the item to determine the size of the headers.
            bool FontSizeRequested = ((requestedProps & AppearancePropFlags.FontSize) ==
                                        AppearancePropFlags.FontSize);

            // Holds only FontSize so that the appointment resolution fills nothing but the size.
            AppearancePropFlags flags;

            // The font size comes from the appointment resolution with no appointment. Its flag is
            // then removed, so no holiday source can change the size and holiday bars keep the
            // appointments' height.
            if (FontSizeRequested)
            {
                flags = AppearancePropFlags.FontSize;
                this.ResolveAppointmentAppearance(null, RoleState.Normal, ref appearance,
                    ref flags, AppointmentAppearanceResolutionContext.Appointment);

                requestedProps &= ~AppearancePropFlags.FontSize;
            }

            // determine what attributes to use
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;
            bool selected = (holidayState & RoleState.Selected) == RoleState.Selected;

            // get control information

            // get the state
            RoleState state = RoleState.Normal;

            // check for office2007ui
            bool viewStyleIsOffice2007 = this.control.ViewStyleResolved == ViewStyle.Office2007;

            // get the calendar look
            UltraCalendarLook calendarLook = this.control.CalendarLook;

            // get the office2007 color scheme
            Outlook2007ColorScheme office2007ColorScheme = viewStyleIsOffice2007 ? calendarLook.Outlook2007ColorSchemes.DefaultScheme : null;


            // ok, now resolve the appearance
            AppearanceData tmpAppearance = new AppearanceData();
            switch (phase)
            {
                case AppearanceResolutionPhase.Selected:
                    {
                        // get the state
                        state = RoleState.Selected;

                        // Returning skips only the Selected phase. The loop goes on with General
                        // and the rest.
                        if (!selected)
                            return;

                        // step 3: resolve from the supplied style (before)
                        if ((useStyleBefore) && holidayRole != null)
                            ApplicationStylingUtilities.ResolveAppearance(holidayRole, state, ref appearance, ref requestedProps);

                        // step 4: resolve from the control info (combination)
                        if (useControlInfo)
                            calendarLook.ResolveHolidayAppearance(componentRole, holiday, ref appearance, ref requestedProps, selected, false);

                        // step 5: resolve from the supplied style (after)
                        if ((useStyleAfter) && holidayRole != null)
                            ApplicationStylingUtilities.ResolveAppearance(holidayRole, state, ref appearance, ref requestedProps);

                        tmpAppearance.BorderColor = viewStyleIsOffice2007 ? Color.Black : SystemColors.ControlText;
                        
                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }

                case AppearanceResolutionPhase.General:
                    {
                        // get the state (not used in general case as no states)
                        state = RoleState.Normal;

                        // step 3: resolve from the supplied style (before)
                        if (useStyleBefore && holidayRole != null)
                            ApplicationStylingUtilities.ResolveAppearance(holidayRole, state, ref appearance, ref requestedProps);

                        // step 4: resolve from the control info
                        if (useControlInfo)
                            calendarLook.ResolveHolidayAppearance(null, holiday, ref appearance, ref requestedProps, false, false);

                        // step 5: resolve from the supplied style (after)
                        if (useStyleAfter && holidayRole != null)
                            ApplicationStylingUtilities.ResolveAppearance(holidayRole, state, ref appearance, ref requestedProps);

                        break;
                    }

                case AppearanceResolutionPhase.Control:
                    {
                        // The Control phase works with properties only on the 
                        // parent control, not on the owner.
                        //
                        Infragistics.Win.AppearancePropFlags inheritableProperties = TimelineControlAppearanceManagerBase.InheritableControlProperties;

                        Infragistics.Win.AppearancePropFlags tmpRequestedProps = inheritableProperties;
                        tmpRequestedProps &= requestedProps;
                        requestedProps &= ~tmpRequestedProps;
                        UIRole actualRole = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

                        // get the state
                        state = RoleState.Normal;

                        // step 3: resolve from the supplied style (before)
			            if ( useStyleBefore )
                            ApplicationStylingUtilities.ResolveAppearance(actualRole, state,
                                                                            ref appearance, ref tmpRequestedProps);

                        // step 4: resolve from the control info
			            if (useControlInfo && this.control.HasAppearance)
                            this.control.Appearance.MergeData(ref appearance, ref tmpRequestedProps);

                        // step 5: resolve from the supplied style (after)
                        if (useStyleAfter)
                            ApplicationStylingUtilities.ResolveAppearance(actualRole, state,
                                                                    ref appearance, ref tmpRequestedProps);

                        requestedProps |= tmpRequestedProps;

                        break;
                    }

                case AppearanceResolutionPhase.Final:
                    {
                        // if appearance properties are still unresolved, use deafult values
                        if (viewStyleIsOffice2007 && office2007ColorScheme != null)
                        {
                            tmpAppearance.BackColor = office2007ColorScheme.HolidayBackColor;
                            tmpAppearance.BackColor2 = office2007ColorScheme.HolidayBackColor2;
                            // A vertical gradient between the two holiday colors, unlike the edit
                            // and all-day appointment styles, which have no gradient.
                            tmpAppearance.BackGradientStyle = GradientStyle.Vertical;

                            tmpAppearance.BorderColor = office2007ColorScheme.HolidayBorderColor;
                            tmpAppearance.BorderColor2 = Color.Transparent;

                            tmpAppearance.ForeColor = Color.Black;
                        }
                        else
                        {
                            // Without Office2007, a selected holiday gets the window color so it
                            // stands out from unselected ones.
                            tmpAppearance.BackColor = selected ? SystemColors.Window : SystemColors.Control;
                            tmpAppearance.ForeColor = SystemColors.ControlText;
                        }

                        tmpAppearance.ImageVAlign = VAlign.Middle;
                        tmpAppearance.TextVAlign = VAlign.Middle;

                        // Start and end date labels sit against their edges and anything else
                        // centers, like appointment time labels.
                        switch (context)
                        {
                            case HolidayAppearanceResolutionContext.EndDate:
                                tmpAppearance.TextHAlign = HAlign.Right;
                                break;
                            case HolidayAppearanceResolutionContext.StartDate:
                                tmpAppearance.TextHAlign = HAlign.Left;
                                break;
                            default:
                                tmpAppearance.TextHAlign = HAlign.Center;
                                break;
                        }

                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }
            }
        }

        /// <summary>
        /// Resolves the activity scroll button appearance.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="buttonState">State of the button.</param>
        public void ResolveActivityScrollButtonAppearance(Owner owner, System.Windows.Forms.ScrollButton direction, ref AppearanceData appearance,
                                                                ref AppearancePropFlags requestedProps, RoleState buttonState)
        {
            // get general info about the order in which attributes should be resolved
            UltraTimelineViewRole viewRole = this.control.ComponentRole as UltraTimelineViewRole;
            ResolutionOrderInfo resolutionOrder = viewRole.GetResolutionOrderInfo();

            // get the proper role
            TimelineViewApplicationStylingRole elementRole = direction == System.Windows.Forms.ScrollButton.Down ? TimelineViewApplicationStylingRole.TimelineViewOwnerActivityAreaScrollButtonDown : TimelineViewApplicationStylingRole.TimelineViewOwnerActivityAreaScrollButtonUp;
            UIRole role = viewRole.GetRole(elementRole);

            // resolve the appearance
            
            // We will resolve the appearance in successive ordered phases with a
            // specific set of attribute properties being resolved in each phase
            foreach (AppearanceResolutionPhase phase in Enum.GetValues(typeof(AppearanceResolutionPhase)))
                this.ResolveActivityScrollButtonAppearanceByPhase(owner, direction, viewRole, resolutionOrder, role,
                    ref appearance, ref requestedProps, phase, buttonState);
        }

        /// <summary>
        /// Resolves the activity scroll button appearance by phase.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="componentRole">The component role.</param>
        /// <param name="resolutionOrder">The resolution order.</param>
        /// <param name="role">The role.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="phase">The phase.</param>
        /// <param name="buttonState">State of the button.</param>
        private void ResolveActivityScrollButtonAppearanceByPhase(Owner owner, System.Windows.Forms.ScrollButton direction, UltraTimelineViewRole componentRole, ResolutionOrderInfo resolutionOrder, 
            UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, RoleState buttonState)
        {
            // determine what attributes to use
            bool useStyleBefore = resolutionOrder.UseStyleBefore;
            bool useControlInfo = resolutionOrder.UseControlInfo;
            bool useStyleAfter = resolutionOrder.UseStyleAfter;

            // HotTracking and Pressed are read independently, so a pressed button under the mouse
            // goes through both phases. HotTracking runs first and wins for shared properties.
            bool hotTracking = (buttonState & RoleState.HotTracking) == RoleState.HotTracking;
            bool pressed = (buttonState & RoleState.Pressed) == RoleState.Pressed;



            // get control information

            // get the state
            RoleState state = RoleState.Normal;

            // check for office2007ui
            bool viewStyleIsOffice2007 = this.control.ViewStyleResolved == ViewStyle.Office2007;

            // get the calendar look
            UltraCalendarLook calendarLook = this.control.CalendarLook;	

            // get the office2007 color scheme
            Outlook2007ColorScheme office2007ColorScheme = viewStyleIsOffice2007 ? 
												owner != null ? owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes) :
																							calendarLook.Outlook2007ColorSchemes.DefaultScheme : null;

            // ok, now resolve the appearance  
            AppearanceData tmpAppearance = new AppearanceData();
            switch (phase)
            {
                case AppearanceResolutionPhase.HotTracking:
                    {
                        // only if hot tracking
                        if ( !hotTracking )
                            break;

                        // get the proper state
                        state = RoleState.HotTracking;

                        // step 1: resolve from the supplied style (before)
                        if (useStyleBefore || useStyleAfter)
                        {
                            if (role != null)
                                ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
                        }

                        if (viewStyleIsOffice2007 && office2007ColorScheme != null)
                        {
                            // The Office2007 hot tracking color is taken from the more items
                            // indicator, so both scroll glyphs look the same under the mouse.
                            tmpAppearance.ForeColor = Office2007MoreItemsIndicatorUIElement.defaultBackColorHotTracking;
                            tmpAppearance.BorderColor = Color.White;

                            // do the final merge into the return value
                            AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);
                        }

                        break;
                    }

                case AppearanceResolutionPhase.Pressed:
                    {
                        // only if pressed
                        if (!pressed)
                            break;

                        // get the proper state
                        state = RoleState.Pressed;

                        // step 3: resolve from the supplied style (before)
                        if ((useStyleBefore || useStyleAfter) && role != null)
                            ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);

                        break;
                    }

                case AppearanceResolutionPhase.General:
                    {
                        // get the proper state
                        state = RoleState.Normal;

                        // step 3: resolve from the supplied style (before)
                        if ((useStyleBefore || useStyleAfter) && role != null)
                            ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);

                        break;
                    }

                case AppearanceResolutionPhase.Control:
                    {
                        // The button inherits only the control-wide properties, and only those
                        // still requested.
                        Infragistics.Win.AppearancePropFlags requestedControlProps = TimelineControlAppearanceManagerBase.InheritableControlProperties;

                        requestedControlProps &= requestedProps;
                        requestedProps &= ~requestedControlProps;
                        UIRole actualRole = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

                        // get the state (not used in control case, since no state involved here)
                        state = RoleState.Normal;

                        // step 3: resolve from the supplied style (before)
                        if (useStyleBefore)
                            ApplicationStylingUtilities.ResolveAppearance(actualRole, state,
                                                                        ref appearance, ref requestedControlProps);

                        // step 4: resolve from the control info
                        if (useControlInfo && this.control.HasAppearance)
                            this.control.Appearance.MergeData(ref appearance, ref requestedControlProps);

                        // step 5: resolve from the supplied style (after)
                        if (useStyleAfter)
                            ApplicationStylingUtilities.ResolveAppearance(actualRole, state,
                                                                        ref appearance, ref requestedControlProps);

                        requestedProps |= requestedControlProps;
                        break;
                    }

                case AppearanceResolutionPhase.Final:
                    {
                        // if appearance properties are still unresolved, use deafult values
                        if (viewStyleIsOffice2007 && office2007ColorScheme != null)
                        {
                            tmpAppearance.ForeColor = office2007ColorScheme.MonthHeaderScrollButtonForeColor;
                            // The border follows the glyph color, so the button outline matches
                            // its arrow.
                            tmpAppearance.BorderColor = tmpAppearance.ForeColor;
                            tmpAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
                        }
                        else
                        {
                            tmpAppearance.ForeColor = SystemColors.ControlText;
                            tmpAppearance.BorderColor = Color.Transparent;
                        }

                        // A transparent background lets the activity area show behind the scroll
                        // buttons.
                        tmpAppearance.BackColor = Color.Transparent;
                        tmpAppearance.BackColor2 = Color.Transparent;
                        tmpAppearance.ImageHAlign = HAlign.Center;
                        tmpAppearance.ImageVAlign = VAlign.Middle;
                        tmpAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;

                        // do the final merge into the return value
                        AppearanceData.Merge(ref appearance, ref tmpAppearance, ref requestedProps);

                        break;
                    }
            }
        }

                #endregion Internal Methods
            #endregion Public Methods


            #region Private Methods

        /// <summary>
        /// Only adds the control's selected range appearance when one has been created, so a range
        /// the user never styled never forces an appearance object into existence.
        /// </summary>
        internal override void MergeSelectedDateTimeRangeAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.control.HasSelectedDateTimeRangeAppearance)
                this.control.SelectedDateTimeRangeAppearance.MergeData(ref appearance, ref requestedProps);
        }

            #endregion Private Methods

        #endregion Methods
    }
}
