/*
 * Resolves the day view's appearance by layering application-styling roles and control appearances
 * in the order set by the component role's resolution-order info. It also scans for the largest
 * font size, which is used for appointment and day-header text. Alongside that it configures
 * tooltips and exposes the click-to-add indicator setting. A click on that indicator adds a
 * one-slot appointment and opens it for in-place editing, and a click on an Office 2007 more-items
 * indicator scrolls the time slots. A nested accessible object lists the active day, then groups
 * or the heading and day areas, then any scroll bars, as ordered children.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing.Design;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;

using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

using DataErrorInfo = Infragistics.Shared.DataErrorInfo;
using RelationalOperator = Infragistics.Shared.RelationalOperator;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A control which can display and edit a day or group of days of calendar data in a day or time view.
    /// </summary>
    public partial class UltraDayView : ControlWithActivityBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
    {

        #region Private Variables

        /// <summary>
        /// Each key is a distinct object instance, so the keys are told apart by reference alone
        /// and cannot collide with one another.
        /// </summary>
        private static readonly object EVENT_BEFOREAPPOINTMENTEDITED = new object( );
        private static readonly object EVENT_AFTERAPPOINTMENTEDITED = new object( );
        private static readonly object EVENT_BEFOREAPPOINTMENTSMOVED = new object( );
        private static readonly object EVENT_AFTERAPPOINTMENTSMOVED = new object( );
        private static readonly object EVENT_BEFOREAPPOINTMENTRESIZED = new object( );
        private static readonly object EVENT_AFTERAPPOINTMENTRESIZED = new object( );

        private static readonly object EVENT_BEFORETIMESLOTSELECTIONCHANGED = new object( );
        private static readonly object EVENT_AFTERTIMESLOTSELECTIONCHANGED = new object( );

        private static readonly object EVENT_BEFOREAPPOINTMENTTOOLTIPDISPLAYED = new object( );

        private static readonly object EVENT_BEFOREAPPOINTMENTSDELETED = new object( );
        private static readonly object EVENT_AFTERAPPOINTMENTSDELETED = new object( );

        private static readonly object EVENT_BEFORESCROLL = new object( );
        private static readonly object EVENT_AFTERSCROLL = new object( );

        private static readonly object EVENT_INITIALIZEVISIBLEDAY = new object( );

        private static readonly object EVENT_BEFOREACTIVEOWNERCHANGED = new object();
        private static readonly object EVENT_AFTERACTIVEOWNERCHANGED = new object();

        private static readonly object EVENT_AFTERPERFORMACTION = new object();
        private static readonly object EVENT_BEFOREPERFORMACTION = new object();

        private static readonly object EVENT_APPOINTMENTSDRAGCOMPLETE = new object();

        private static readonly object EVENT_BEFOREHOLIDAYTOOLTIPDISPLAYED = new object();

        internal static readonly int MAX_ALL_DAY_EVENT_ROWS = 16;
        internal static readonly int DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT = 25;

        private const ShowEditorButtons defaultShowEditorButtons = ShowEditorButtons.EditModeOnly;

        #endregion // Private Variables

        #region Appearance Resolution

        /// <inheritdoc cref="Infragistics.Win.AppearanceBase.ResolveAppearance(AppearanceData&,AppearancePropFlags&)" />
        internal void ResolveControlAppearanceHelper( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
            UltraDayViewRole componentRole )
        {
            // With no component role, controlAreaRole stays null and both styling steps below are
            // skipped. Only the control's own Appearance and the Office 2007 defaults can then
            // contribute.
            var controlAreaRole = componentRole?.GetRole(DayViewApplicationStylingRole.DayViewControlArea);
            const RoleState state = RoleState.Normal;
			// Falls back to StyleThenControl when there is no role. The steps below run as
			// style-before, then control appearance, then style-after, and each receives the same
			// appData and requestedProps by reference.
			var resolutionOrder = componentRole?.GetResolutionOrderInfo() ?? new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

            //  Check if controlArea role exists and "before the rest" of appearance data is to be included
            if (controlAreaRole != null && resolutionOrder.UseStyleBefore)
            {
                //  If so apply appearance data from Applicationstyling role
            	ApplicationStylingUtilities.ResolveAppearance(controlAreaRole, state, ref appData, ref requestedProps);
            }

            //  If control info is to be included and control contains set appearance properties
            if ( resolutionOrder.UseControlInfo && this.HasAppearance && this.appearanceHolder != null )
            {
                // merge appears into the given appearance data structure
                // without passing in refs of the bitmasks, we override the properties
                // set, but don't set the bitmask values themselves. This allows us to
                // add data from multiple appearances into the same structure and validate
                // propery values only once.
                //
                //  Apply appearance data from Appearance
                this.appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );
            }

            //  Check if controlArea role exists and "after the rest" of appearance properties are to be included
            if (controlAreaRole != null && resolutionOrder.UseStyleAfter)
            {
                //  If so apply appearance data from Applicationstyling role
            	ApplicationStylingUtilities.ResolveAppearance(controlAreaRole, state, ref appData, ref requestedProps);
            }

            // Office 2007 defaults come last. They cover only BackColor and BorderColor, and only
            // when that property is still requested and no earlier step has set it.
            bool use2007 = this.ViewStyleResolved == ViewStyle.Office2007;

            // The scheme collection and its default scheme are fetched only under Office 2007, so
            // other view styles never touch CalendarLook's color schemes.
            Outlook2007ColorSchemeCollection schemeCollection = use2007 ? this.CalendarLook.Outlook2007ColorSchemes : null;
            Outlook2007ColorScheme defaultScheme = use2007 ? schemeCollection.DefaultScheme : null;

            if (use2007)
            {
                if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor
                        && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                {
                    // High-contrast mode takes system colors instead of the scheme's colors, so
                    // the control follows the user's contrast theme.
                    if (Utilities.IsHighContrast)
                        appData.BackColor = SystemColors.Window;
                    else
                        appData.BackColor = defaultScheme.ControlBackColor;

                    // clear the request for this property now that we've supplied a value
                    //
                    requestedProps = requestedProps & ~(AppearancePropFlags.BackColor);
                }

                // Border color follows the same rule as back color, using ControlDark in
                // high-contrast mode.
                if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor
                    && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    if (Utilities.IsHighContrast)
                        appData.BorderColor = SystemColors.ControlDark;
                    else
                        appData.BorderColor = defaultScheme.ControlBorderColor;

                    // clear the request for this property now that we've supplied a value
                    //
                    requestedProps = requestedProps & ~(AppearancePropFlags.BorderColor);
                }
            }
        }

        /// <summary>
        /// Returns the control's UltraDayViewRole instance's ControlArea UIRole instance.
        /// </summary>
        protected internal override Infragistics.Win.AppStyling.UIRole ControlAreaRole
        {
            get
            {
                // Reads the role from ComponentRole, whereas ResolveGeneralAppearance passes
                // ScheduleControlRole to the same lookup.
                UltraDayViewRole componentRole = this.ComponentRole as UltraDayViewRole;
                
                return componentRole.GetRole(DayViewApplicationStylingRole.DayViewControlArea);
            }
        }

        /// <summary>
        /// Finds a font name and the largest font size in points for appointment text. Two passes
        /// run: first the calendar look's AppointmentAppearance with the ScheduleAppointment role,
        /// then the control's Appearance with the DayViewControlArea role. name and
        /// largestSizeInPoints carry over between passes, and the size can only grow.
        /// </summary>
        internal void ResolveAppointmentFontProperties( 
            ref string name,
            ref float largestSizeInPoints)
        {
            UltraDayViewRole componentRole = this.ComponentRole as UltraDayViewRole;
			var resolutionOrder = componentRole?.GetResolutionOrderInfo() ?? new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

            UIRole role = null;
			AppearanceBase ctrlAppearance = null;
            UltraCalendarLook look = this.CalendarLook;
            if (look.HasAppointmentAppearance)
            {
                ctrlAppearance = look.AppointmentAppearance;
            }

			// role is null when there is no component role; it is still handed to the helper
			// together with the resolution order.
			role = componentRole?.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAppointment);
            this.ResolveFontPropertiesHelper(role, resolutionOrder, ctrlAppearance, ref name, ref largestSizeInPoints);

            //Apply after the rest properties to be resolved
			ctrlAppearance = null;
            // ctrlAppearance is cleared first, so the appointment appearance from the first pass
            // is not measured a second time when the control has no Appearance of its own.
            if (this.HasAppearance)
            {
                ctrlAppearance = this.Appearance;
            }
            
			role = componentRole?.GetRole(DayViewApplicationStylingRole.DayViewControlArea);
            // The control-area pass can raise the size further. When printing with a positive
            // printTimeSlotFontSize, that value then replaces the result outright, even if it is
            // smaller. Sources at 9 and 12 points give 12, but a print size of 8 gives 8.
            this.ResolveFontPropertiesHelper(role, resolutionOrder, ctrlAppearance, ref name, ref largestSizeInPoints);


            // apply the printing font size
            if (this.IsPrint && this.printTimeSlotFontSize > 0)
                largestSizeInPoints = this.printTimeSlotFontSize;            
        }

        /// <summary>
        /// Same two-pass scan as ResolveAppointmentFontProperties, except the first pass uses
        /// DayHeaderAppearance with the ScheduleDayHeader role, and no print override follows.
        /// </summary>
        internal void ResolveDayHeaderFontProperties(
            ref string name,
            ref float largestSizeInPoints)
        {
            UltraDayViewRole componentRole = this.ComponentRole as UltraDayViewRole;

			var resolutionOrder = componentRole?.GetResolutionOrderInfo() ?? new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

            UIRole role = null;
            AppearanceBase ctrlAppearance = null;
            UltraCalendarLook look = this.CalendarLook;
            if (look.HasDayHeaderAppearance)
            {
                ctrlAppearance = look.DayHeaderAppearance;
            }

            role = componentRole?.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDayHeader);           
            this.ResolveFontPropertiesHelper(role, resolutionOrder, ctrlAppearance, ref name, ref largestSizeInPoints);

            //Apply after the rest properties to be resolved
			ctrlAppearance = null;
            if (this.HasAppearance)
            {
                ctrlAppearance = this.Appearance;
            }

            role = componentRole?.GetRole(DayViewApplicationStylingRole.DayViewControlArea);
            this.ResolveFontPropertiesHelper(role, resolutionOrder, ctrlAppearance, ref name, ref largestSizeInPoints);
        }

        /// <summary>
        /// Measures each enabled stage of the resolution order on its own. Every stage starts from
        /// a fresh AppearanceData and a request for just FontName and FontSize, so values from one
        /// source are never merged with another before the maximum is taken. The appData created at
        /// the top serves the style-before stage.
        /// </summary>
        private void ResolveFontPropertiesHelper(UIRole role, ResolutionOrderInfo resolutionOrder, AppearanceBase controlAppearance, ref string name, ref float largestSizeInPoints)
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.FontName | AppearancePropFlags.FontSize;

            if (resolutionOrder.UseStyleBefore)
            {
                ApplicationStylingUtilities.ResolveAppearance(role, RoleState.Normal, ref appData, ref flags);
                ResolveFontPropertiesForMaxHeight(ref appData, ref flags, ref name, ref largestSizeInPoints);
            }

            if (resolutionOrder.UseControlInfo)
            {
                appData = new AppearanceData();
                flags = AppearancePropFlags.FontName | AppearancePropFlags.FontSize;

                // An appearance with neither font name nor font size set is not merged. Both flags
                // then stay requested, so the size check below ignores this stage.
                if ( controlAppearance != null )
                {
                    // merge appears into the given appearance data structure
                    // without passing in refs of the bitmasks, we override the properties
                    // set, but don't set the bitmask values themselves. This allows us to
                    // add data from multiple appearances into the same structure and validate
                    // propery values only once.
                    //
                    if (controlAppearance.HavePropertiesBeenSet(flags))
                        controlAppearance.MergeData(ref appData, ref flags);
                }

                // Runs even when nothing was merged; in that case only a null name is filled, from
                // the empty appData's font data.
                ResolveFontPropertiesForMaxHeight(ref appData, ref flags, ref name, ref largestSizeInPoints);
            }
            
            if (resolutionOrder.UseStyleAfter)
            {
                appData = new AppearanceData();
                flags = AppearancePropFlags.FontName | AppearancePropFlags.FontSize;

                ApplicationStylingUtilities.ResolveAppearance(role, RoleState.Normal, ref appData, ref flags);
                ResolveFontPropertiesForMaxHeight(ref appData, ref flags, ref name, ref largestSizeInPoints);
            }
        }

        /// <summary>
        /// A cleared request flag means the source supplied that value. The size is compared only
        /// when FontSize was supplied; a running maximum of 9 and a supplied 12 give 12. Because
        /// &amp;&amp; binds tighter than ||, a null name is replaced by appData's font name in
        /// every case, while an empty name is replaced only when FontName was supplied.
        /// </summary>
        private static void ResolveFontPropertiesForMaxHeight(
            ref AppearanceData appData,
            ref AppearancePropFlags requestedProps,
            ref string name,
            ref float largestSizeInPoints)
        {
            // Set the name if it hasn't been set ans we didn't request it. 
            // This is to keep it from being resolved individually by the caller.
            if (name == null ||
                name.Length == 0 &&
                (requestedProps & AppearancePropFlags.FontName) == 0)
            {
                name = appData.FontData.Name;
            }

            // only look at the root font size for now
            if ((requestedProps & AppearancePropFlags.FontSize) == 0)
            {
                largestSizeInPoints = Math.Max(largestSizeInPoints, appData.FontData.SizeInPoints);
            }
        }

        /// <summary>
        /// Passes ScheduleControlRole, which becomes null if it is not an UltraDayViewRole. In that
        /// case only the control appearance and the Office 2007 defaults apply.
        /// </summary>
        internal void ResolveGeneralAppearance( ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags requestedProps )
        {
            this.ResolveControlAppearanceHelper( ref appData, ref requestedProps, this.ScheduleControlRole as UltraDayViewRole );
        }

        #endregion // Appearance Resolution

        #region Internal Members

        /// <summary>
        /// An owner's own working hours take priority, and with no owner the calendar-wide working
        /// hours decide. The two calls take the date and time slot in opposite argument order.
        /// </summary>
        internal bool IsTimeSlotInWorkingHour( TimeSlot timeSlot, Owner owner, DateTime date )
        {
            if ( null != owner )
            {
                return owner.IsInWorkingHours( timeSlot, date );
            }
            return this.CalendarInfo.IsInWorkingHours( date, timeSlot );
        }       

        /// <summary>
        /// Compares the duration in whole minutes, truncated, with the interval's numeric value as
        /// minutes. With a 30-minute interval, a 60-minute appointment gives 60 &gt; 30 and returns
        /// true. Exactly 30 minutes returns false, and so does 30.9 minutes once truncated.
        /// </summary>
        internal static bool SpansMultipleTimeSlots( Appointment appointment, TimeSlotInterval timeSlotInterval )
        {
            if ( appointment == null )
                return false;

            TimeSpan duration = appointment.EndDateTime.Subtract( appointment.StartDateTime );
            bool spansMultiple = (int)duration.TotalMinutes > (int)timeSlotInterval;

            return spansMultiple;
        }

        /// <summary>
        /// True for every grouping style except NoGrouping. The accessible object's active-day
        /// lookup, by contrast, tests just DateWithinOwner and OwnerWithinDate.
        /// </summary>
        internal bool IsAppointmentGroupingInEffect
        {
            get
            {
                return this.GroupingStyle != DayViewGroupingStyle.NoGrouping;
            }
        }

        #endregion // Internal Members

        #region ToolTip

        /// <summary>
        /// Shared settings are applied first, then the view style picks the rest. Office 2007 uses
        /// its own display style with a 250 ms initial delay. Other styles use the standard display
        /// style with system info colors, a solid border and 750 ms.
        /// </summary>
        protected internal override void ConfigureToolTip()
        {
            ToolTip toolTip = this.ToolTip;
            ViewStyle viewStyle = this.ViewStyleResolved;

            toolTip.InitialDelay = 750;
            toolTip.AutoPopDelay = 0;

            if ( viewStyle == ViewStyle.Office2007 )
            {
                toolTip.DisplayStyle = ToolTipDisplayStyle.Office2007;
                toolTip.InitialDelay = 250;
            }
            else
            {
                toolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
                toolTip.BackColor = SystemColors.Info;
                toolTip.ForeColor = SystemColors.InfoText;
                toolTip.BorderStyle = ToolTipBorderStyle.Solid;
                toolTip.InitialDelay = 750;
            }
        }

        protected internal override ToolTip ToolTipComponent
        {
            get
            {
                return this.ToolTip;
            }
        }

        #endregion // ToolTip

        #region ShowClickToAddIndicator

        /// <summary>
        /// Indicates whether the UltraDayView displays click to add appointment indicator
        /// </summary>        
        [Infragistics.Shared.LocalizedDescriptionAttribute("UltraMonthViewSingleBase_P_ShowClickToAddIndicator")]
        [Infragistics.Shared.LocalizedCategoryAttribute("LC_Behavior")]
        public DefaultableBoolean ShowClickToAddIndicator
        {
            get { return this.showClickToAddIndicator; }
            set
            {
                // NotifyPropChange fires only on an actual change, so assigning the current value
                // does nothing.
                if (value != this.showClickToAddIndicator)
                {
                    this.showClickToAddIndicator = value;

                    this.NotifyPropChange(PropertyIds.ShowClickToAddIndicator);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ShowClickToAddIndicator"/> should be serialized
        /// </summary>
        protected bool ShouldSerializeShowClickToAddIndicator()
        {
            // Only non-Default values are serialized, which pairs with
            // ResetShowClickToAddIndicator restoring Default.
            return this.ShowClickToAddIndicator != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the <see cref="ShowClickToAddIndicator"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowClickToAddIndicator()
        {
            this.ShowClickToAddIndicator = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Indicates whether the UltraDayView displays click to add appointment indicator
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowClickToAddIndicatorResolved
        {
            get
            {
                // Default resolves to true only under the Office 2007 view style; False, and any
                // other value, resolves to false.
                switch (this.ShowClickToAddIndicator)
                {
                    case DefaultableBoolean.True: return true;
                    case DefaultableBoolean.Default: return this.ViewStyleResolved == ViewStyle.Office2007;
                    default: return false;
                }
            }
        }

        #endregion //ShowClickToAddIndicator

        #region Overrides to use the timeslot

        // Use the TimeSlotUIElement to determine the
        // Start and End time of the new appointment to be added
        protected internal override void OnClickToAddAppointmentUIElementClick(ClickToAddAppointmentUIElement element)
        {
            // The owner comes from the element's context and may be null. A missing DateTime
            // context ends the click with nothing done, and the indicator is left in place.
            Owner owner = element.GetContext(typeof(Owner)) as Owner;
            object context = element.GetContext(typeof(DateTime));
            DateTime date = DateTime.Today;
            if (context is DateTime)
                date = (DateTime)context;
            else
                return;

            // Changing ActiveOwner can be cancelled. Re-reading it after the assignment detects
            // that, and the click is abandoned.
            if (owner != this.ActiveOwner)
            {
                this.ActiveOwner = owner;

                // d'oh! we were cancelled
                if (owner != this.ActiveOwner)
                    return;
            }

            // Inside a time slot, the new appointment spans exactly one interval from that slot's
            // start: a 10:00 slot with a 30-minute interval gives 10:00 to 10:30. Outside a time
            // slot, the base class handles the click.
            TimeSlotUIElement timeSlotElement = element.GetAncestor(typeof(TimeSlotUIElement)) as TimeSlotUIElement;            

            if (timeSlotElement != null)
            {
                DateTime startDateTime = timeSlotElement.StartDateTime;
                DateTime endDateTime = startDateTime.AddMinutes((double)this.TimeSlotInterval);
                Appointment newAppointment = new Appointment(startDateTime, endDateTime);
                newAppointment.Subject = string.Empty;
                newAppointment.AllDayEvent = false;
                newAppointment.Owner = owner;

                UltraCalendarInfo calendarInfo = this.CalendarInfo;

                // The instance returned by Add is the one kept in clickToAddAppointment and later
                // opened for editing.
                this.clickToAddAppointment = calendarInfo.Appointments.Add(newAppointment);
            }
            else
            {
                base.OnClickToAddAppointmentUIElementClick(element);
            }

            // Whatever clickToAddAppointment holds after either path is opened for in-place
            // editing on the clicked date.
            if (this.clickToAddAppointment != null)
            {
                this.InPlaceApptEditManager.StartEdit(this.clickToAddAppointment, date, false, true, true);
            }

            // The indicator is removed once the click has been handled, whether or not an
            // appointment was created.
            UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement(UltraScheduleControlBase.clickToAddAppointmentElementParent, true);
        }

        #endregion Overrides to use the timeslot

        #region OnOffice2007MoreItemsIndicatorClick

        /// <summary>
        /// Scrolls the time slots toward appointments hidden above or below the view, for the
        /// indicator's date and owner. It gathers the appointments in the logical day containing
        /// that date and picks the first visible timed one when scrolling up, or the last one when
        /// scrolling down. Its start or end time is then mapped to a time slot.
        /// </summary>
        protected internal override void OnOffice2007MoreItemsIndicatorClick(Office2007MoreItemsIndicatorUIElement element)
        {
            if (element == null)
                return;

            UltraCalendarInfo calendarInfo = this.CalendarInfo;

            DateTime date = element.Date;
            bool up = element.Up;
            Owner owner = element.Owner;
            
            // find the next/previous time slot...
            //
            DateTime logicalDayStart = date.Date;

            DateTime logicalDayEnd = date.Date;

            // Replaces the date-only starting values with the logical day's extent, which can
            // differ from the calendar day.
            calendarInfo.GetLogicalDayExtent(date, out logicalDayStart, out logicalDayEnd);

            AppointmentsSubsetCollection subset = calendarInfo.GetAppointmentsInRange(logicalDayStart, logicalDayEnd, owner);
            int count = subset.Count;

            // With no appointments in the logical day there is nothing to scroll to.
            if ( count == 0 )
                return;

            TimeSlot timeSlot = null;

            if ( up )
            {
                for ( int i = 0; i < count; i++ )
                {
                    Appointment appointment = subset[i];
                    if (appointment.VisibleResolved && !appointment.AllDayEvent)
                    {
                        // An appointment that began on an earlier day is sent to the first time
                        // slot rather than looked up by its start time.
                        if ( appointment.StartDateTime.Date < date )
                            timeSlot = this.TimeSlots[0];
                        else
                            timeSlot = this.GetTimeSlotFromTime( appointment.StartDateTime );

                        break;
                    }
                }
            }
            else
            {
                // Scanning from the end finds the last visible, non-all-day appointment. One
                // ending on a later day maps to the last time slot.
                for ( int i = count - 1; i >= 0; i-- )
                {
                    Appointment appointment = subset[i];
                    if (appointment.VisibleResolved && !appointment.AllDayEvent)
                    {
                        if ( appointment.EndDateTime.Date > date )
                            timeSlot = this.TimeSlots[this.TimeSlots.Count - 1];
                        else
                            timeSlot = this.GetTimeSlotFromTime( appointment.EndDateTime );

                        break;
                    }
                }
            }

            if ( null != timeSlot )
            {
                if ( up )
                {
                    // Scrolling up puts the target slot at the top of the view.
                    this.FirstVisibleTimeSlot = timeSlot;
                }
                else
                {
                    // Scrolling down backs off by the visible slot count, clamped at zero. With 20
                    // visible slots and a target at index 40, the first visible slot becomes 20.
                    // When the target is the last slot, say 47 of 48, the start moves one further
                    // to 28, so slots 28 to 47 fill the view.
                    int visibleTimeSlotCount = this.TotalVisibleTimeSlots;
                    int index = Math.Max( 0, timeSlot.Index - visibleTimeSlotCount );

                    if ( timeSlot.Index == this.TimeSlots.Count - 1 )
                        index = Math.Min( timeSlot.Index, index + 1 );

                    this.FirstVisibleTimeSlot = this.TimeSlots[index];
                }
            }
        }
        #endregion // OnOffice2007MoreItemsIndicatorClick
		
		#region IsDraggingOrResizingActivity

        /// <summary>
        /// True while drag data exists, or while resize data exists and reports an active resize.
        /// </summary>
        protected internal override bool IsDraggingOrResizingActivity
        {
            get
            {
                if (this.appointmentDragData != null)
                    return true;

                if (this.AppointmentResizeData != null && this.AppointmentResizeData.Resizing)
                    return true;

                return false;
            }
        }
        #endregion IsDraggingOrResizingActivity

        #region AccessibilityInstance

	    #region CreateAccessibilityInstance
		
		/// <summary>
		/// Supplies the day view's own accessible object, defined below, as the control's
		/// accessibility instance.
		/// </summary>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
        {
            return new DayViewAccessibleObject(this);
        }

		internal partial class DayViewAccessibleObject : UltraControlAccessibleObject
        {
            /// <summary>
            /// Held apart from the base owner so members can reach day-view properties without a
            /// cast.
            /// </summary>
            UltraDayView dayView = null;

            public DayViewAccessibleObject(UltraDayView dayView)
                : base(dayView)
            {
                this.dayView = dayView;
            }

            /// <summary>
            /// Child order: index 0 is the active day. Next comes one entry per in-view group, or,
            /// without grouping, the heading area then the day area. Then comes the vertical scroll
            /// bar if present, then the horizontal one. With 3 groups and a vertical bar, index 4
            /// is the vertical bar and 5 the horizontal. An element that cannot be found yields
            /// null.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                if (index == 0)
                    return this.ActiveDayAccessibleInstance;

                // Shifts past the active-day position so the remaining ranges start at zero.
                index = index - 1;
                
                bool isGrouping = this.dayView.IsAppointmentGroupingInEffect;

                if (isGrouping)
                {
                    int groupCount = this.dayView.InViewGroupCount;

                    if (index >= 0 && index < groupCount)
                    {
                        MainUIElement mainElement = this.MainElement;

                        // The group is found by its position among MainUIElement's direct
                        // GroupUIElement children, not by any group key.
                        GroupUIElement uiElement = GetChildUIElement(mainElement, typeof(GroupUIElement), index) as GroupUIElement;

                        if (uiElement == null)
                            return null;

                        return uiElement.AccessibilityInstance;
                    }

                    // The index lies beyond the groups, so it is rebased so that the scroll bar
                    // checks below start at zero.
                    index -= groupCount;
                }
                else
                {
                    if (index == 0)
                    {
                        // Without grouping, the first two positions are the heading area and then
                        // the day area.
                        HeadingAreaUIElement headingAreaElement = this.HeadingAreaElement;

                        if (headingAreaElement == null)
                            return null;

                        return headingAreaElement.AccessibilityInstance;
                    }
                    else if (index == 1)
                    {
                        DayAreaUIElement allDayAreaElement = this.DayAreaElement;

                        if (allDayAreaElement == null)
                            return null;

                        return allDayAreaElement.AccessibilityInstance;
                    }

                    index -= 2;
                }


                
                // If there is a vertical or horizontal scroll we need to make sure we're accessing it
                // correct.
                //
                ScrollBarUIElement verticalScrollBar = this.VerticalScrollBarElement;

                // When there is no vertical scroll bar, the horizontal bar takes its position.
                if (verticalScrollBar != null)
                {
                    if (index == 0)
                        return verticalScrollBar.AccessibilityInstance;

                    index--;
                }

                // Only the position right after the scroll bars maps to the horizontal bar; any
                // higher index returns null.
                if (index == 0)
                {
                    index--;
                    ScrollBarUIElement horizontalScrollBar = this.HorizontalScrollBarElement;

                    if (horizontalScrollBar == null )
                        return null;

                    return horizontalScrollBar.AccessibilityInstance;
                }

                return null;
            }

            /// <summary>
            /// Counts one active-day entry, then the group count or 2 for the heading and day
            /// areas, then one per needed scroll bar. The scroll bars are counted from the metrics,
            /// while GetChild looks up the scroll bar UI elements. Without grouping and with both
            /// bars needed, this gives 1 + 2 + 2 = 5.
            /// </summary>
            public override int GetChildCount()
            {
                int extra = 1;

                // When grouping is in effect use the group count for the visible
                // dates because only the visible owners are displayed. Otherwise
                // return 2 for the day header and day area.
                //
                bool isGrouping = this.dayView.IsAppointmentGroupingInEffect;

                int cnt = isGrouping ? this.dayView.InViewGroupCount : 2;

                

                // We need to account for the horizontal and vertical scrollbars.
                //
                bool needTimeSlotScroll = this.dayView.Metrics.NeedTimeSlotScrollBar;

                bool needColumnGroupScroll = this.dayView.Metrics.NeedColumnGroupScrollBar;


                int scrollCount =
                    needTimeSlotScroll && needColumnGroupScroll ? 2 :
                    needTimeSlotScroll || needColumnGroupScroll ? 1 : 0;



                return extra + cnt + scrollCount;
            }

            /// <summary>
            /// While the control has focus, the focused object is taken from the active day's
            /// accessible object. Otherwise, or when no active day is found, the base looks for a
            /// focused child control.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
                if (this.dayView.Focused)
                {
                    AccessibleObject child = this.ActiveDayAccessibleInstance;

                    if (child != null)
                        return child.GetFocused();
                }

                return base.GetFocusedChildControl();
            }

            /// <summary>
            /// Same routing as GetFocused, but it asks the active day for its selected object.
            /// </summary>
            public override AccessibleObject GetSelected()
            {
                if (this.dayView.Focused)
                {
                    AccessibleObject child = this.ActiveDayAccessibleInstance;

                    if (child != null)
                        return child.GetSelected();
                }

                return base.GetFocusedChildControl();
            }

            /// <summary>
            /// Tries, in order, a child control under the point, then the base hit test when it
            /// finds something other than this object, and finally the hit test of the control's
            /// UIElement.
            /// </summary>
            public override AccessibleObject HitTest(int x, int y)
            {
                AccessibleObject dayViewAccessibleObject = base.GetChildControlAccessibleObject(x, y);

                if (dayViewAccessibleObject != null)
                    return dayViewAccessibleObject;

                AccessibleObject baseInstance = base.HitTest(x, y);

                if (baseInstance != this)
                    return baseInstance;

                UltraDayView ctl = this.Owner as UltraDayView;

                if (ctl == null)
                    return null;

                UIElement elem = ctl.UIElement;

                if (elem == null)
                    return null;

                return elem.HitTest(x, y);
            }

            /// <summary>
            /// An explicitly set accessible name wins; when it is null or empty, the control's Name
            /// is reported.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if (name != null && name.Length > 0)
                        return name;

                    return this.dayView.Name;
                }
                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// FirstChild maps to index 1, passing over the active-day entry at index 0. LastChild
            /// uses the last index given by GetChildCount.
            /// </summary>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                        return GetChild(1);

                    case AccessibleNavigation.LastChild:
                        int count = this.GetChildCount();
                        return GetChild(count - 1);

                    default:
                        return base.Navigate(navdir);
                }
            }

            #region Role
            /// <summary>
            /// Reports Table unless the control's AccessibleRole has been set to something other
            /// than Default, in which case the base role applies.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    if (this.dayView.AccessibleRole != AccessibleRole.Default)
                        return base.Role;

                    return AccessibleRole.Table;
                }
            }
            #endregion

            #region State
            /// <summary>
            /// A disabled control reports only Unavailable, with no visibility or focus flags. An
            /// enabled, visible control is Focusable, and Focused when it has focus; an enabled,
            /// hidden control is Invisible. Empty bounds add Offscreen in every case.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates result = AccessibleStates.None;

                    if (!this.dayView.Enabled)
                    {
                        result |= AccessibleStates.Unavailable;
                    }
                    else if (this.dayView.Visible)
                    {
                        result |= AccessibleStates.Focusable;

                        if (this.dayView.Focused)
                            result |= AccessibleStates.Focused;
                    }
                    else
                    {
                        result |= AccessibleStates.Invisible;
                    }

                    if (this.Bounds.IsEmpty)
                        result |= AccessibleStates.Offscreen;

                    return result;
                }
            }
            #endregion

            #region Description
            /// <summary>
            /// Rebuilt on each read from the localized display-name resource, followed by Name in
            /// parentheses.
            /// </summary>
            public override string Description
            {
                get
                {
                    
                    string description = Infragistics.Shared.SR.GetString("DayViewAccessibleObject_DisplayName");
                    string labelString = string.Format("{0} ({1})", description, this.Name);

                    return labelString;
                }
            }
            #endregion

            #region ActiveDayAccessibleInstance
            /// <summary>
            /// Null unless focus is within the control, the calendar has an active day and the
            /// control element exists. The day element is looked up by date. When grouping is
            /// DateWithinOwner or OwnerWithinDate and an owner is active, the lookup also uses that
            /// owner, so the match belongs to it.
            /// </summary>
            private AccessibleObject ActiveDayAccessibleInstance
            {
                get
                {
                    if (!this.dayView.ContainsFocus)
                        return null;

                    UltraCalendarInfo calendarInfo = this.dayView.CalendarInfo;

                    Day day = calendarInfo.ActiveDay;

                    if (day == null)
                        return null;

                    UIElement controlUIElement = this.dayView.ControlUIElement;

                    if (controlUIElement == null)
                        return null;

                    bool isGrouping =
                        this.dayView.GroupingStyle == DayViewGroupingStyle.DateWithinOwner ||
                        this.dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate;

                    Owner owner = isGrouping ? this.dayView.ActiveOwner : null;

                    object[] parameters = isGrouping && owner != null
                        ? new object[] { day.Date, owner }
                        : new object[] { day.Date }
                        ;

                    DayUIElement dayElement = controlUIElement.GetDescendant(typeof(DayUIElement), parameters) as DayUIElement;

                    if (dayElement == null)
                        return null;

                    return dayElement.AccessibilityInstance;
                }
            }
            #endregion

            #region Utilities
            /// <summary>
            /// Counts only direct children whose type is typeofChild or derives from it, and index
            /// is the position among those matches. For children [A, Group, B, Group], index 1
            /// returns the fourth child. Returns null when there are fewer matches.
            /// </summary>
            internal static UIElement GetChildUIElement(UIElement parentElement, Type typeofChild, int index)
            {
                if (parentElement == null)
                    return null;

                UIElementsCollection childElements = parentElement != null ? parentElement.ChildElements : null;
                int count = childElements != null ? childElements.Count : 0;

                int uiElementIndex = -1;

                for (int i = 0; i < count; i++)
                {
                    UIElement element = childElements[i];

                    if (element.GetType() == typeofChild ||
                        element.GetType().IsSubclassOf(typeofChild))
                    {
                        uiElementIndex++;

                        if (uiElementIndex == index)
                            return element;
                    }
                }

                return null;
            }

            /// <summary>
            /// Collects matching direct children only, since recursion is turned off.
            /// </summary>
            internal static System.Collections.ArrayList GetChildUIElements(UIElement parentElement, System.Type typeofChild)
            {
                System.Collections.ArrayList childElements = new System.Collections.ArrayList();
                DayViewAccessibleObject.GetDescendantUIElements(parentElement, typeofChild, ref childElements, false);

                return childElements;
            }

            /// <summary>
            /// Walks the children depth first. Each match is added before its own children are
            /// visited when recursive, so matches nested inside matches are included too. The list
            /// is only appended to, and its earlier contents are left as they are.
            /// </summary>
            internal static void GetDescendantUIElements(UIElement parentElement, Type typeofDescendant, ref ArrayList list, bool recursive )
            {
                if (parentElement == null ||
                    typeofDescendant == null)
                    return;

                UIElementsCollection childElements = parentElement != null ? parentElement.ChildElements : null;
                int count = childElements != null ? childElements.Count : 0;

                for (int i = 0; i < count; i++)
                {
                    UIElement element = childElements[i];

                    if (element.GetType() == typeofDescendant || 
                        element.GetType().IsSubclassOf(typeofDescendant))
                        list.Add(element);

                    if (recursive)
                        GetDescendantUIElements(element, typeofDescendant, ref list, true);
                }
            }


            /// <summary>
            /// The vertical bar is looked for among the control element's direct children, and the
            /// horizontal bar among MainUIElement's direct children. The first bar with the
            /// requested orientation is returned.
            /// </summary>
            internal ScrollBarUIElement GetScrollBarUIElement(Orientation orientation)
            {
                UIElement parentElement = null;

                if (orientation == Orientation.Vertical)
                    parentElement = this.dayView.ControlUIElement;
                else
                    parentElement = this.MainElement;
                
                if (parentElement == null)
                    return null;

                UIElementsCollection childElements = parentElement != null ? parentElement.ChildElements : null;
                int count = childElements != null ? childElements.Count : 0;

                for (int i = 0; i < count; i++)
                {
                    ScrollBarUIElement element = childElements[i] as ScrollBarUIElement;

                    if (element != null && element.Orientation == orientation)
                        return element;
                }

                return null;
            }
            #endregion

            #region GetUIElements

            /// <summary>
            /// This lookup and the two after it search below ControlUIElement on every access and
            /// return the first descendant of that type, or null.
            /// </summary>
            internal MainUIElement MainElement
            {
                get
                {
                    return this.dayView.ControlUIElement.GetDescendant(typeof(MainUIElement)) as MainUIElement;
                }
            }

            internal HeadingAreaUIElement HeadingAreaElement
            {
                get
                {
                    return this.dayView.ControlUIElement.GetDescendant(typeof(HeadingAreaUIElement)) as HeadingAreaUIElement;
                }
            }

            internal DayAreaUIElement DayAreaElement
            {
                get
                {
                    return this.dayView.ControlUIElement.GetDescendant(typeof(DayAreaUIElement)) as DayAreaUIElement;
                }
            }

            internal ScrollBarUIElement VerticalScrollBarElement
            {
                get
                {
                    return this.GetScrollBarUIElement(Orientation.Vertical);
                }
            }

            internal ScrollBarUIElement HorizontalScrollBarElement
            {
                get
                {
                    return this.GetScrollBarUIElement(Orientation.Horizontal);
                }
            }
            #endregion
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns the UIElement that corresponds to the given focusable item.
        /// </summary>
        /// <param name="focusableItem">A DayViewFocusableItem value indicating which element to return.</param>
        /// <returns>An object that can be set to Control.ActiveAccessibilityObject or a null reference.</returns>
        internal object GetFocusableItem(DayViewFocusableItem focusableItem)
        {
            // Returns the pivot field stored for each focusable kind; any other value gives null.
            switch (focusableItem)
            {
                case DayViewFocusableItem.SelectableTimeSlot:
                    return this.timeSlotPivot;

                case DayViewFocusableItem.Appointment:
                    return this.appointmentPivot;

                case DayViewFocusableItem.Holiday:
                    return this.holidayPivot;

                case DayViewFocusableItem.VisibleDay:
                    return this.visibleDayPivot;

                default:
                    return null;
            }
        }

        #region IValidatorClient Members

        /// <summary>
        /// Validator support is reported as true for every instance.
        /// </summary>
        bool IValidatorClient.IsValidatorSupported
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Returns the IEmbeddableEditorOwner implementation of this instance of the owner
        /// </summary>
        internal override IEmbeddableEditorOwner GetIEmbeddableEditorOwnerImplementation()
        {
            // The control itself serves as its embeddable editor owner.
            return this;
        }

        internal DayViewMetrics Metrics
        {
            get
            {
                // Created on first access and reused afterwards; the accessible object's child
                // count reads the scroll bar needs from it.
                if (this.metrics == null)
                    this.metrics = new DayViewMetrics(this);

                return this.metrics;
            }
        }
    }
}
