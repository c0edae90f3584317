/*
 * Resolves the appearance of a timeline control's column headers, date navigation buttons, time
 * slots and control area by layering several sources into one AppearanceData. Each public Resolve
 * method reads the ResolutionOrderInfo from the control's component role and walks the
 * AppearanceResolutionPhase values. For each phase it merges application-styling roles before
 * and/or after the control's own appearances, then merges phase-specific defaults from a virtual
 * Resolve...DefaultAppearance method that subclasses can override. The requestedProps flags passed
 * by reference are the state shared by every step of a resolution. Navigation button bitmaps are
 * loaded lazily from embedded resources, cached with their streams, and released by Dispose.
 */
#region Using directives

using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using System.IO;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	/// <summary>
	/// Holds the ITimelineControl it serves plus the lazily filled navigation button image cache;
	/// all other state is read from the control on each call.
	/// </summary>
	internal class TimelineControlAppearanceManagerBase
	{
		/// <summary>
		/// Folder prefix of the embedded bitmap resources, combined with a file name into
		/// "UltraTimelineView.&lt;name&gt;.bmp".
		/// </summary>
		internal static readonly string imageFolderName = "UltraTimelineView";

		/// <summary>
		/// Slots in the navigation image and stream arrays; each DateNavigationDirection maps to
		/// one of these three indices in GetNavigationButtonImage.
		/// </summary>
		internal const int NavigationButtonDownIndex = 0;
		internal const int NavigationButtonLeftIndex = 1;
		internal const int NavigationButtonRightIndex = 2;

		private ITimelineControl timelineControl;
		/// <summary>
		/// Cached button bitmaps, indexed by the Navigation*Index constants; null until the first
		/// GetNavigationButtonImage call and again after Dispose.
		/// </summary>
		private Bitmap[] navigationButtonImages;
		/// <summary>
		/// The resource stream behind each cached bitmap, kept open for as long as the bitmap lives
		/// because GDI+ reads an image created from a stream from that stream later.
		/// </summary>
		private Stream[] navigationButtonImageStreams;

		/// <summary>
		/// The control supplies the roles, appearances, view style, calendar look and primary
		/// interval that every resolution method reads.
		/// </summary>
		internal TimelineControlAppearanceManagerBase(ITimelineControl timelineControl)
		{
			this.timelineControl = timelineControl;
		}

		#region InheritableControlProperties

		/// <summary>
		/// Flags a header or button may inherit from the control itself; the Control phases pass
		/// only the requested subset of these to control-level sources. A new flag set is built on
		/// every read.
		/// </summary>
		internal static AppearancePropFlags InheritableControlProperties
		{
			get
			{
				AppearancePropFlags val = AppearancePropFlags.Empty;
				val |= AppearancePropFlags.ForeColor;
				val |= AppearancePropFlags.ForeColorDisabled;
				val |= AppearancePropFlags.Cursor;
				val |= AppearancePropFlags.FontData;
				val |= AppearancePropFlags.AlphaLevel;
				val |= AppearancePropFlags.ForegroundAlpha;

				return val;
			}
		}

		#endregion //InheritableControlProperties

		#region ControlElementProperties

		/// <summary>
		/// Back color, gradient, hatch and border flags of a control element, built fresh on each
		/// read.
		/// </summary>
		internal static AppearancePropFlags ControlElementProperties
		{
			get
			{
				AppearancePropFlags val = AppearancePropFlags.Empty;
				val |= AppearancePropFlags.BackColor;
				val |= AppearancePropFlags.BackColor2;
				
				// Specific properties
				val |= AppearancePropFlags.BackGradientAlignment;
				val |= AppearancePropFlags.BackGradientStyle;
				val |= AppearancePropFlags.BackHatchStyle;
				val |= AppearancePropFlags.BorderColor;

				return val;
			}
		}

		#endregion //ControlElementProperties

		#region TextAndImagePositioningProperties

		/// <summary>
		/// Text and image alignment plus trimming flags, built fresh on each read.
		/// </summary>
		internal static AppearancePropFlags TextAndImagePositioningProperties
		{
			get
			{
				AppearancePropFlags val = AppearancePropFlags.Empty;
				val |= AppearancePropFlags.TextHAlign;
				val |= AppearancePropFlags.TextVAlign;
				val |= AppearancePropFlags.TextTrimming;
				val |= AppearancePropFlags.ImageHAlign;
				val |= AppearancePropFlags.ImageVAlign;
				return val;
			}
		}

		#endregion //TextAndImagePositioningProperties

		#region GetNavigationButtonImage

		/// <summary>
		/// Returns the cached bitmap for a direction and, through colorMaps, three remappings the
		/// caller applies when drawing: white becomes transparent, red becomes black at alpha 16 (a
		/// faint shadow), and black becomes foreColor. The bitmap stays owned by this manager and
		/// is released in Dispose, so callers must not dispose it. The first call for a direction
		/// loads the resource; later calls reuse it.
		/// </summary>
		public Image GetNavigationButtonImage(DateNavigationDirection navigationDirection, Color foreColor, out ColorMap[] colorMaps)
		{
			// assign default
			colorMaps = null;

			// create the stream and button image arrays if they are null
			if (this.navigationButtonImages == null)
				this.navigationButtonImages = new Bitmap[3];
			// The arrays always hold three entries, one per Navigation*Index constant.
			if (this.navigationButtonImageStreams == null)
				this.navigationButtonImageStreams = new Stream[3];

			// determine which button to get the image for
			int index = -1;
			string fileName = string.Empty;
			// Backward maps to the left image and Forward to the right image; every other
			// direction value falls to the default branch and gets the down image.
			switch (navigationDirection)
			{
				case DateNavigationDirection.Backward:
					index = TimelineControlAppearanceManagerBase.NavigationButtonLeftIndex;
					fileName = "NavigationButtonLeft";
					break;
				case DateNavigationDirection.Forward:
					index = TimelineControlAppearanceManagerBase.NavigationButtonRightIndex;
					fileName = "NavigationButtonRight";
					break;
				default:
					index = TimelineControlAppearanceManagerBase.NavigationButtonDownIndex;
					fileName = "NavigationButtonDown";
					break;
			}

			// if we don't have a valid index, exit
			if (index < 0)
				return null;

			// load the image
			if (this.navigationButtonImages[index] == null)
			{
				// For example Backward yields "UltraTimelineView.NavigationButtonLeft.bmp".
				string resourceName = string.Format("{0}.{1}.bmp", TimelineControlAppearanceManagerBase.imageFolderName, fileName);

				Type type = typeof(Infragistics.Win.UltraWinSchedule.UltraTimelineView);
				// GetManifestResourceStream(Type, string) prefixes the name with the namespace of
				// UltraTimelineView, so the resource must sit in that namespace's folder of the
				// same assembly.
				this.navigationButtonImageStreams[index] = type.Module.Assembly.GetManifestResourceStream(type, resourceName);

				// The stream is stored rather than closed, because the Bitmap keeps reading from
				// it.
				this.navigationButtonImages[index] = Image.FromStream(this.navigationButtonImageStreams[index]) as Bitmap;
			}

			// create the color maps
			ColorMap transparencyMap = new ColorMap();
			// Built fresh on each call so the foreColor mapping always reflects the caller's
			// current color.
			transparencyMap.OldColor = Color.White;
			transparencyMap.NewColor = Color.Transparent;

			ColorMap shadowMap = new ColorMap();
			shadowMap.OldColor = Color.Red;
			shadowMap.NewColor = Color.FromArgb(16, Color.Black);

			ColorMap foreColorMap = new ColorMap();
			foreColorMap.OldColor = Color.Black;
			foreColorMap.NewColor = foreColor;

			colorMaps = new ColorMap[3]
			{
				transparencyMap,
				shadowMap,
				foreColorMap
			};

			// return the button image
			return this.navigationButtonImages[index];
		}

		#endregion //GetNavigationButtonImage

		#region Dispose

		/// <summary>
		/// Disposes the bitmaps before closing their streams, since each bitmap depends on its
		/// stream; after this both caches are null and the next GetNavigationButtonImage reloads
		/// from resources.
		/// </summary>
		public virtual void Dispose()
		{
			if (this.navigationButtonImages != null)
			{
				for (int i = 0; i < this.navigationButtonImages.Length; i++)
				{
					if (this.navigationButtonImages[i] != null)
					{
						this.navigationButtonImages[i].Dispose();
						this.navigationButtonImages[i] = null;
					}
				}
				this.navigationButtonImages = null;
			}

			// Closes each stream that was opened, skipping empty slots for directions never
			// requested.
			if (this.navigationButtonImageStreams != null)
			{
				for (int i = 0; i < this.navigationButtonImageStreams.Length; i++)
				{
					if (this.navigationButtonImageStreams[i] != null)
					{
						this.navigationButtonImageStreams[i].Close();
						this.navigationButtonImageStreams[i] = null;
					}
				}
				this.navigationButtonImages = null;
				this.navigationButtonImageStreams = null;
			}
		}

		#endregion //Dispose

		#region RoleIdFromDateTimeInterval

		/// <summary>
		/// Maps a header interval to its styling role: TimeInterval in Minutes or Hours, or
		/// DateInterval in Days, Weeks, Months or Years, each gets its own role. Any other unit,
		/// any other interval type, or null falls through to TimelineViewColumnHeaderBase. For
		/// example, a DateInterval in Weeks yields TimelineViewColumnHeaderWeeks.
		/// </summary>
		public static TimelineViewApplicationStylingRole RoleIdFromDateTimeInterval(DateTimeInterval interval)
		{
			TimeInterval timeInterval = interval as TimeInterval;
			// A TimeInterval is tested first, so the DateInterval cast only runs when the interval
			// is not a TimeInterval.
			DateInterval dateInterval = timeInterval == null ? interval as DateInterval : null;

			if (timeInterval != null)
			{
				switch (timeInterval.IntervalUnits)
				{
					case TimeIntervalUnits.Minutes:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMinutes;
					case TimeIntervalUnits.Hours:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderHours;
				}
			}
			else if (dateInterval != null)
			{
				switch (dateInterval.IntervalUnits)
				{
					case DateIntervalUnits.Days:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDays;
					case DateIntervalUnits.Weeks:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderWeeks;
					case DateIntervalUnits.Months:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMonths;
					case DateIntervalUnits.Years:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderYears;
				}
			}

			return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase;
		}

		#endregion //RoleIdFromDateTimeInterval

		#region ResolveColumnHeaderAppearance

		/// <summary>
		/// Overload for headers not tied to a specific date; passes null so no per-date calendar
		/// look is applied.
		/// </summary>
		public void ResolveColumnHeaderAppearance( DateTimeInterval interval, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState headerState, bool isMeasurement )
		{
			this.ResolveColumnHeaderAppearance( interval, null, ref appearance, ref requestedProps, headerState, isMeasurement );
		}

		/// <summary>
		/// Entry point for header appearance: picks the roles once, optionally forces measurement
		/// font styles, then runs ResolveColumnHeaderAppearanceByPhase for each phase in the order
		/// Enum.GetValues returns them, which is ascending numeric value.
		/// </summary>
		public void ResolveColumnHeaderAppearance( DateTimeInterval interval, DateTime? dateTime, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState headerState, bool isMeasurement )
		{
			UltraScheduleControlRoleBase componentRole = this.timelineControl.ComponentRole;
			ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			// The primary-interval role applies only when not measuring and the interval is the
			// control's PrimaryInterval; it is resolved before the interval role in each styling
			// step.
			UIRole primaryIntervalRole = isMeasurement ?
				null : interval != null && interval == this.timelineControl.PrimaryInterval ? 
					// get the UIRole of the primary DateTimeInterval
					this.timelineControl.GetRole(TimelineViewApplicationStylingRole.TimelineViewColumnHeaderPrimaryInterval) : null;

			// When measuring, every header uses the base header role instead of a per-unit role.
			UIRole intervalRole = isMeasurement ? 
				// get the UIRole for the TimelineViewColumnHeaderBase if currently measuring
				this.timelineControl.GetRole(TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase) : 
				// get the UIRole of the DateTimeInterval settings
				this.timelineControl.GetRole(RoleIdFromDateTimeInterval(interval));

			Array phaseValues = Enum.GetValues(typeof(AppearanceResolutionPhase));
			// For measurement the appearance carries bold, italic and underline set to True, with
			// their flags added to requestedProps before any phase runs.
			if (isMeasurement)
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontBold;

				appearance.FontData.Italic = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontItalic;

				appearance.FontData.Underline = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontUnderline;
			}
			// appearance and requestedProps are passed by reference through all phases, so each
			// phase works on what earlier phases left behind.
			foreach (AppearanceResolutionPhase phase in phaseValues)
				this.ResolveColumnHeaderAppearanceByPhase( interval, dateTime, componentRole, resolutionOrder, primaryIntervalRole, intervalRole, ref appearance, ref requestedProps, phase, headerState, isMeasurement );
		}

		/// <summary>
		/// Runs one phase of header resolution. HotTracking and General layer style before, control
		/// settings and style after, then defaults; Control restricts itself to inheritable
		/// properties; Final merges defaults only; any other phase does nothing here.
		/// </summary>
		private void ResolveColumnHeaderAppearanceByPhase( DateTimeInterval interval, DateTime? dateTime, UltraScheduleControlRoleBase componentRole, ResolutionOrderInfo resolutionOrder, UIRole primaryIntervalRole, UIRole intervalRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, RoleState headerState, bool isMeasurement )
		{
			DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;

			// merge the state of a dirty flag on the appearance data with the property flags for 
			// purposes of consistency in the APIs
			bool appearanceHasResetValues = ((requestedProps & AppearancePropFlags.FontSize) == AppearancePropFlags.FontSize);

			// The three flags come from the component role's resolution order and decide whether
			// styling roles are applied before the control's own settings, the control's settings
			// at all, and styling after them.
			bool useStyleBefore = resolutionOrder.UseStyleBefore;
			bool useControlInfo = resolutionOrder.UseControlInfo;
			bool useStyleAfter = resolutionOrder.UseStyleAfter;

			// The HotTracking phase only contributes when headerState contains the HotTracking
			// bit.
			bool isHotTracking = ((headerState & RoleState.HotTracking) == RoleState.HotTracking);
			RoleState combinedState = RoleState.Normal;
			bool isOffice2007 = this.timelineControl.ViewStyleResolved == ViewStyle.Office2007;
			UltraCalendarLook appStyleOverride = this.timelineControl.CalendarLook;
			// A color scheme is only used in the Office2007 view style; otherwise it stays null
			// and the default methods fall back to system colors.
			Outlook2007ColorScheme colorScheme = isOffice2007 ? appStyleOverride.Outlook2007ColorSchemes.DefaultScheme : null;

			bool isSpecificDay = false;

			// arrange the hottracking preference of the control element
			AppearanceData defaultAppearance = new AppearanceData();
			// In every merging branch a role is resolved before and/or after the control's
			// settings according to the resolution order, and the phase defaults are merged last,
			// so defaults only fill what the earlier sources left open.
			switch (phase)
			{
				case AppearanceResolutionPhase.HotTracking:
					// Measurement skips hot tracking, so measured sizes depend only on the
					// normal-state appearance.
					if ( isHotTracking && !isMeasurement )
					{
						combinedState = RoleState.HotTracking;
						if (useStyleBefore)
						{
							if (primaryIntervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, combinedState, ref appearance, ref requestedProps);
							if (intervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(intervalRole, combinedState, ref appearance, ref requestedProps);
						}

						// The interval's own hot-tracking header appearance is merged only if it
						// has been created.
						if (useControlInfo)
						{
							if (interval != null && interval.HasHeaderHotTrackingAppearance)
								interval.HeaderHotTrackingAppearance.MergeData(ref appearance, ref requestedProps);
						}

						if (useStyleAfter)
						{
							if (primaryIntervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, combinedState, ref appearance, ref requestedProps);
							if (intervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(intervalRole, combinedState, ref appearance, ref requestedProps);
						}

						// set the defaultAppearance object with the correct settings for this appearance data
						this.ResolveColumnHeaderDefaultAppearance(phase, isOffice2007, colorScheme, ref defaultAppearance);

						// merge the default appearance
						AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					}
					break;
				// General merges, in order: the interval's HeaderAppearance, the control's
				// DateTimeIntervalColumnHeader appearance, then calendar-look settings for the
				// interval and date.
				case AppearanceResolutionPhase.General:
					combinedState = RoleState.Normal;
					if (useStyleBefore)
					{
						if (primaryIntervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, combinedState, ref appearance, ref requestedProps);
						if (intervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(intervalRole, combinedState, ref appearance, ref requestedProps);
					}

					if (useControlInfo)
					{
						if (interval != null && interval.HasHeaderAppearance)
							interval.HeaderAppearance.MergeData(ref appearance, ref requestedProps);
						
						this.timelineControl.MergeAppearance(TimelineAppearance.DateTimeIntervalColumnHeader, ref appearance, ref requestedProps);

						// True only when a specific date was supplied and this is not a
						// measurement.
						isSpecificDay = !isMeasurement && dateTime.HasValue;
						this.MergeCalendarLookAppearances_ColumnHeader( componentRole, appStyleOverride, interval, dateTime, isSpecificDay, ref appearance, ref requestedProps );
					}

					if (useStyleAfter)
					{
						if (primaryIntervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, combinedState, ref appearance, ref requestedProps);
						if (intervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(intervalRole, combinedState, ref appearance, ref requestedProps);
					}

					// set the defaultAppearance object with the correct settings for this appearance data
					this.ResolveColumnHeaderDefaultAppearance(phase, isOffice2007, colorScheme, ref defaultAppearance);

					// merge the default appearance
					AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					break;
				// Control-level sources may fill only inheritable properties. Example: if
				// requestedProps is ForeColor|BackColor, the subset is ForeColor, requestedProps
				// drops to BackColor, the control area role and Main appearance see only
				// ForeColor, and whatever ForeColor flag remains afterwards is OR'd back in.
				case AppearanceResolutionPhase.Control:
					AppearancePropFlags inheritableControlProperties = TimelineControlAppearanceManagerBase.InheritableControlProperties;
					inheritableControlProperties = inheritableControlProperties & requestedProps;
					requestedProps &= ~inheritableControlProperties;

					// Headers inherit from the timeline control-area role, unlike the navigation
					// buttons, which use the control's ControlRole.
					UIRole timelineControlRole = this.timelineControl.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

					combinedState = RoleState.Normal;
					if (useStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(timelineControlRole, combinedState, ref appearance, ref inheritableControlProperties);
					if (useControlInfo)
						this.timelineControl.MergeAppearance(TimelineAppearance.Main, ref appearance, ref inheritableControlProperties);
					if (useStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(timelineControlRole, combinedState, ref appearance, ref inheritableControlProperties);

					// Restores the inheritable flags that the control-level sources left set, so
					// later phases can still fill them.
					requestedProps |= inheritableControlProperties;
					break;
				// Final only merges defaults, which fill any property still requested after all
				// other sources.
				case AppearanceResolutionPhase.Final:
					// set the defaultAppearance object with the correct settings for this appearance data
					this.ResolveColumnHeaderDefaultAppearance(phase, isOffice2007, colorScheme, ref defaultAppearance);

					// merge the default appearance
					AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					break;
				default:
					break;
			}

			// appearanceHasResetValues is read from the FontSize flag as it was on entry to this
			// phase. When it was set and the phase is not General, Control or Final (for example
			// HotTracking), the font size is set to 0 and the FontSize flag is requested again.
			if (appearanceHasResetValues && 
				phase != AppearanceResolutionPhase.General && 
				phase != AppearanceResolutionPhase.Control && 
				phase != AppearanceResolutionPhase.Final)
			{
				appearance.FontData.SizeInPoints = 0;
				requestedProps |= AppearancePropFlags.FontSize;
			}
		}

		#endregion //ResolveColumnHeaderAppearance

		#region ResolveColumnHeaderDefaultAppearance

		/// <summary>
		/// Virtual so subclasses can supply other default header colors; writes only into
		/// defaultAppearance, which the caller then merges.
		/// </summary>
		protected virtual void ResolveColumnHeaderDefaultAppearance(AppearanceResolutionPhase phase, bool isOffice2007, Outlook2007ColorScheme colorScheme, ref AppearanceData defaultAppearance)
		{
			switch (phase)
			{
				// Hot-tracking defaults exist only for Office2007 with a scheme; other styles
				// leave defaultAppearance empty for this phase.
				case AppearanceResolutionPhase.HotTracking:
					if (isOffice2007 && colorScheme != null)
					{
						defaultAppearance.BackColor = colorScheme.HotTrackingHeaderBackColor;
						defaultAppearance.BackColor2 = colorScheme.HotTrackingHeaderBackColor2;
					}
					break;
				// Text is centered horizontally and vertically, with images at the left, in every
				// view style.
				case AppearanceResolutionPhase.General:
					defaultAppearance.TextHAlign = HAlign.Center;
					defaultAppearance.TextVAlign = VAlign.Middle;
					defaultAppearance.ImageHAlign = HAlign.Left;
					defaultAppearance.ImageVAlign = VAlign.Middle;
					break;
				// Office2007 uses the scheme's header gradient (vertical mirror), fore and border
				// colors; other styles get SystemColors.Control back and ControlText fore colors.
				case AppearanceResolutionPhase.Final:
					if (isOffice2007 && colorScheme != null)
					{
						defaultAppearance.BackColor = colorScheme.HeaderBackColor;
						defaultAppearance.BackColor2 = colorScheme.HeaderBackColor2;
						defaultAppearance.BackGradientStyle = GradientStyle.VerticalMirror;
						defaultAppearance.ForeColor = colorScheme.ControlForeColor;
						defaultAppearance.BorderColor = colorScheme.ControlBorderColor;
						defaultAppearance.BorderColor2 = Color.Transparent;
						defaultAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
					}
					else
					{
						defaultAppearance.BackColor = SystemColors.Control;
						defaultAppearance.ForeColor = SystemColors.ControlText;
					}
					break;
			}
		}

		#endregion //ResolveColumnHeaderDefaultAppearance

		#region ResolveDateTimeIntervalLabelAppearance

		/// <summary>
		/// Virtual hook; the base implementation leaves appearance and requestedProps unchanged.
		/// </summary>
		public virtual void ResolveDateTimeIntervalLabelAppearance(DateTimeInterval interval, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{

		}

		#endregion //ResolveDateTimeIntervalLabelAppearance

		#region ResolveNavigationButtonAppearance

		/// <summary>
		/// Resolves a date navigation button through every phase in the order Enum.GetValues
		/// returns them, using the TimelineViewColumnHeaderDateNavigationButton role.
		/// </summary>
		public void ResolveNavigationButtonAppearance(DateTimeInterval interval, DateTime? dateTime, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState buttonState, bool enabled)
		{
			ComponentRole componentRole = this.timelineControl.ComponentRole;
			ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			UIRole buttonRole = this.timelineControl.GetRole(TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDateNavigationButton);

			// iterate over each resolution phase in order
			Array phaseValues = Enum.GetValues(typeof(AppearanceResolutionPhase));
			foreach (AppearanceResolutionPhase phase in phaseValues)
				this.ResolveNavigationButtonAppearanceByPhase(interval, dateTime, componentRole, resolutionOrder, buttonRole, ref appearance, ref requestedProps, phase, buttonState, enabled);
		}

		/// <summary>
		/// Runs one phase for a navigation button. Pressed and HotTracking return early for a
		/// disabled button so no state appearance is applied to it.
		/// </summary>
		private void ResolveNavigationButtonAppearanceByPhase(DateTimeInterval interval, DateTime? dateTime, ComponentRole componentRole, ResolutionOrderInfo resolutionOrder, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, RoleState buttonState, bool enabled)
		{
			bool useStyleBefore = resolutionOrder.UseStyleBefore;
			bool useControlInfo = resolutionOrder.UseControlInfo;
			bool useStyleAfter = resolutionOrder.UseStyleAfter;

			// Pressed and HotTracking are tested separately, so a button in both states gets
			// contributions from both phases.
			bool isHotTracking = ((buttonState & RoleState.HotTracking) == RoleState.HotTracking);
			bool isPressed = ((buttonState & RoleState.Pressed) == RoleState.Pressed);
			RoleState combinedState = RoleState.Normal;
			bool isOffice2007 = this.timelineControl.ViewStyleResolved == ViewStyle.Office2007;
			UltraCalendarLook appStyleOverride = this.timelineControl.CalendarLook;
			Outlook2007ColorScheme colorScheme = isOffice2007 ? appStyleOverride.Outlook2007ColorSchemes.DefaultScheme : null;

			AppearanceData defaultAppearance = new AppearanceData();
			switch (phase)
			{
				case AppearanceResolutionPhase.Pressed:
					// Pressed has no control-level source and no defaults: the role is resolved
					// once in the Pressed state if either styling flag is set.
					if (isPressed)
					{
						if (!enabled)
							return;
						combinedState = RoleState.Pressed;
						if (useStyleBefore || useStyleAfter)
						{
							if (role != null)
								ApplicationStylingUtilities.ResolveAppearance(role, combinedState, ref appearance, ref requestedProps);
						}
					}
					break;
				// Hot tracking resolves the role once in the HotTracking state, then merges the
				// HotTracking defaults.
				case AppearanceResolutionPhase.HotTracking:
					if (isHotTracking)
					{
						if (!enabled)
							return;
						combinedState = RoleState.HotTracking;
						if (useStyleBefore || useStyleAfter)
						{
							if (role != null)
								ApplicationStylingUtilities.ResolveAppearance(role, combinedState, ref appearance, ref requestedProps);
						}

						this.ResolveNavigationButtonDefaultAppearance(phase, isOffice2007, enabled, colorScheme, ref defaultAppearance);
						AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					}
					break;
				// General merges the interval's DateNavigationButtonAppearance between the two
				// styling steps, then centers the image by default.
				case AppearanceResolutionPhase.General:
					combinedState = RoleState.Normal;
					if (useStyleBefore)
					{
						if (role != null)
							ApplicationStylingUtilities.ResolveAppearance(role, combinedState, ref appearance, ref requestedProps);
					}

					if (useControlInfo)
					{
						if (interval != null && interval.HasDateNavigationButtonAppearance)
							interval.DateNavigationButtonAppearance.MergeData(ref appearance, ref requestedProps);
					}

					if (useStyleAfter)
					{
						if (role != null)
							ApplicationStylingUtilities.ResolveAppearance(role, combinedState, ref appearance, ref requestedProps);
					}

					this.ResolveNavigationButtonDefaultAppearance(phase, isOffice2007, enabled, colorScheme, ref defaultAppearance);
					AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					break;
				// As in the header Control phase, only the requested inheritable properties are
				// offered to the control-level sources and then restored.
				case AppearanceResolutionPhase.Control:
					AppearancePropFlags inheritableControlProperties = TimelineControlAppearanceManagerBase.InheritableControlProperties;
					inheritableControlProperties = inheritableControlProperties & requestedProps;
					requestedProps &= ~inheritableControlProperties;

					// Buttons inherit from the control's ControlRole rather than the control-area
					// role used by headers.
					UIRole uiRole = this.timelineControl.ControlRole;

					combinedState = RoleState.Normal;
					if (useStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, combinedState, ref appearance, ref inheritableControlProperties);
					if (useControlInfo)
						this.timelineControl.MergeAppearance(TimelineAppearance.Main, ref appearance, ref inheritableControlProperties);
					if (useStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, combinedState, ref appearance, ref inheritableControlProperties);

					requestedProps |= inheritableControlProperties;
					break;
				case AppearanceResolutionPhase.Final:
					this.ResolveNavigationButtonDefaultAppearance(phase, isOffice2007, enabled, colorScheme, ref defaultAppearance);
					AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					break;
				default:
					break;
			}
		}

		#endregion //ResolveNavigationButtonAppearance

		#region ResolveNavigationButtonDefaultAppearance

		/// <summary>
		/// Virtual defaults for navigation buttons; the enabled flag only changes the Office2007
		/// border color in the Final phase.
		/// </summary>
		protected virtual void ResolveNavigationButtonDefaultAppearance(AppearanceResolutionPhase phase, bool isOffice2007, bool enabled, Outlook2007ColorScheme colorScheme, ref AppearanceData defaultAppearance)
		{
			switch (phase)
			{
				case AppearanceResolutionPhase.HotTracking:
					if (isOffice2007 && colorScheme != null)
					{
						// Office2007 hot-tracked buttons take their fore color from
						// Office2007MoreItemsIndicatorUIElement and a white border.
						defaultAppearance.ForeColor = Office2007MoreItemsIndicatorUIElement.defaultBackColorHotTracking;
						defaultAppearance.BorderColor = Color.White;
					}
					break;
				case AppearanceResolutionPhase.General:
					defaultAppearance.ImageHAlign = HAlign.Center;
					defaultAppearance.ImageVAlign = VAlign.Middle;
					break;
				case AppearanceResolutionPhase.Final:
					if (isOffice2007 && colorScheme != null)
					{
						defaultAppearance.ForeColor = colorScheme.MonthHeaderScrollButtonForeColor;
						// BorderColor reads the ForeColor just assigned, so an enabled button's
						// border matches its glyph color, while a disabled one uses ControlDark.
						defaultAppearance.BorderColor = enabled ? defaultAppearance.ForeColor : SystemColors.ControlDark;
						defaultAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
					}
					else
					{
						defaultAppearance.ForeColor = SystemColors.ControlText;
						defaultAppearance.BorderColor = Color.Transparent;
					}

					// Whatever the view style, the final defaults give the button a transparent
					// background, a centered image and GrayText as the disabled fore color.
					defaultAppearance.BackColor = Color.Transparent;
					defaultAppearance.BackColor2 = Color.Transparent;

					defaultAppearance.ImageHAlign = HAlign.Center;
					defaultAppearance.ImageVAlign = VAlign.Middle;

					defaultAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;

					defaultAppearance.ForeColorDisabled = SystemColors.GrayText;
					break;
			}
		}

		#endregion //ResolveNavigationButtonDefaultAppearance

		#region ResolveTimeSlotAppearance

		/// <summary>
		/// Resolves a time slot from start to end. A range spanning two dates is also resolved in
		/// two pieces first: start through UltraCalendarInfo.ForceLatestTimeOfDay(start), then
		/// end.Date through end. For example Mon 22:00 to Tue 02:00 yields Mon 22:00 to the latest
		/// time of Monday, then Tue 00:00 to 02:00. The method then continues with the full range.
		/// </summary>
		public void ResolveTimeSlotAppearance(Owner owner, UIRole timeSlotRole, DateTime startDateTime, DateTime endDateTime, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
			if (startDateTime.Date != endDateTime.Date)
			{
				this.ResolveTimeSlotAppearance(owner, timeSlotRole, startDateTime, 
					UltraCalendarInfo.ForceLatestTimeOfDay(startDateTime), ref appearance, ref requestedProps, state );

				this.ResolveTimeSlotAppearance(owner, timeSlotRole, endDateTime.Date,
					endDateTime, ref appearance, ref requestedProps, state );
			}

			DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
			UltraScheduleControlRoleBase componentRole = this.timelineControl.ComponentRole;
			ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			// The primary interval classifies the slot into a context such as working hour,
			// non-working hour, work day, week, month or year, which drives every later branch.
			TimeSlotAppearanceResolutionContext context = primaryInterval.GetTimeSlotAppearanceResolutionContext(owner, startDateTime, endDateTime);

			// Computed once and shared by all phases; see IsCurrentDay.
			bool isCurrentDay = IsCurrentDay(context, primaryInterval, startDateTime);

			Array phaseValues = Enum.GetValues(typeof(AppearanceResolutionPhase));
			foreach (AppearanceResolutionPhase phase in phaseValues)
			{
				// Only these four phases are passed on; Control has no branch in
				// ResolveTimeSlotAppearanceByPhase and falls through its default.
				if (phase == AppearanceResolutionPhase.Selected ||
					phase == AppearanceResolutionPhase.General ||
					phase == AppearanceResolutionPhase.Control ||
					phase == AppearanceResolutionPhase.Final)
				{
					this.ResolveTimeSlotAppearanceByPhase(owner, startDateTime, endDateTime, isCurrentDay, componentRole, resolutionOrder, timeSlotRole, ref appearance, ref requestedProps, phase, context, state);
				}
			}
		}

		/// <summary>
		/// Runs one time-slot phase: Selected layers selection styling, General layers role and
		/// control settings, Final adds current-day styling and the defaults.
		/// </summary>
		private void ResolveTimeSlotAppearanceByPhase(Owner owner, DateTime startDateTime, DateTime endDateTime, bool isCurrentDay, UltraScheduleControlRoleBase componentRole, ResolutionOrderInfo resolutionOrder, UIRole timeSlotRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, TimeSlotAppearanceResolutionContext context, RoleState state)
		{
			bool useStyleBefore = resolutionOrder.UseStyleBefore;
			bool useControlInfo = resolutionOrder.UseControlInfo;
			bool useStyleAfter = resolutionOrder.UseStyleAfter;

			// isWorkingHour and isWorkDay each hold for exactly one context value, so at most one
			// of them is true.
			bool isWorkingHour = context == TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour;
			bool isSelected = ((state & RoleState.Selected) == RoleState.Selected);
			bool isWorkDay = context == TimeSlotAppearanceResolutionContext.WorkDay;
			ViewStyle viewStyle = this.timelineControl.ViewStyleResolved;
			bool isOffice2007 = viewStyle == ViewStyle.Office2007;
			UltraCalendarLook appStyleOverride = this.timelineControl.CalendarLook;
			// Under Office2007 the owner's resolved scheme is used when an owner is given,
			// otherwise the calendar look's default scheme; other view styles get null.
			Outlook2007ColorScheme controlColorScheme = !isOffice2007 ? null :
				owner != null ? owner.GetResolvedOutlook2007ColorScheme(appStyleOverride) : appStyleOverride.Outlook2007ColorSchemes.DefaultScheme;

			RoleState combinedState = RoleState.Normal;
			AppearanceData defaultAppearance = new AppearanceData();

			switch (phase)
			{
				case AppearanceResolutionPhase.Selected:
					// Unselected slots get nothing from this phase.
					if (!isSelected)
						return;

					combinedState = RoleState.Selected;
					if (useStyleBefore)
					{
						if (timeSlotRole != null)
							ApplicationStylingUtilities.ResolveAppearance(timeSlotRole, combinedState, ref appearance, ref requestedProps);
					}
					if (useControlInfo)
					{
						this.MergeSelectedDateTimeRangeAppearance(ref appearance, ref requestedProps);
					}
					if (useStyleAfter)
					{
						if (timeSlotRole != null)
							ApplicationStylingUtilities.ResolveAppearance(timeSlotRole, combinedState, ref appearance, ref requestedProps);
					}

					// Selected slots default to the scheme's SelectedTimeSlotBackColor, or
					// SystemColors.Highlight without a scheme.
					Color backColor = controlColorScheme != null ?
							controlColorScheme.SelectedTimeSlotBackColor : SystemColors.Highlight;
					
					defaultAppearance.BackColor = backColor;
					AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					break;

				case AppearanceResolutionPhase.General:
					combinedState = RoleState.Normal;
					if (useStyleBefore)
					{
						if (timeSlotRole != null)
							ApplicationStylingUtilities.ResolveAppearance(timeSlotRole, combinedState, ref appearance, ref requestedProps);
					}

					if (useControlInfo)
					{
						// The control-level step merges owner, control and calendar-look
						// appearances for the slot's context.
						this.internalCurrentDayResolveControlAppearance(context, owner, startDateTime, endDateTime, ref appearance, ref requestedProps, timeSlotRole, componentRole);
					}

					if (useStyleAfter)
					{
						if (timeSlotRole != null)
							ApplicationStylingUtilities.ResolveAppearance(timeSlotRole, combinedState, ref appearance, ref requestedProps);
					}
					break;
				case AppearanceResolutionPhase.Final:
					// Only today's column in a one-day interval reaches this block; its styling
					// comes from the working or non-working day role of the component role.
					if (isCurrentDay)
					{
						UIRole visibleRangeWorkingHourSlotsRole = isWorkDay ?
							componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleWorkingDay) :
							componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleNonWorkingDay);

						AppearanceData dayAppearanceData = new AppearanceData();
						// The role is resolved into a separate AppearanceData with a copy of
						// requestedProps, so its values only enter the real appearance through the
						// Merge that follows.
						AppearancePropFlags dayRequestedProps = requestedProps;

						if (useStyleBefore)
						{
							if (visibleRangeWorkingHourSlotsRole != null)
								ApplicationStylingUtilities.ResolveAppearance(visibleRangeWorkingHourSlotsRole,
									combinedState, ref dayAppearanceData, ref dayRequestedProps);
						}
						if (useControlInfo)
						{
							// Control-level settings here go straight into appearance and
							// requestedProps, ahead of the day-role merge.
							internalCurrentDayResolveControlAppearance(context, owner, startDateTime, endDateTime,
								ref appearance, ref requestedProps, visibleRangeWorkingHourSlotsRole, componentRole);
						}
						if (useStyleAfter)
						{
							if (visibleRangeWorkingHourSlotsRole != null)
								ApplicationStylingUtilities.ResolveAppearance(visibleRangeWorkingHourSlotsRole,
									combinedState, ref dayAppearanceData, ref dayRequestedProps);
						}
						AppearanceData.Merge(ref appearance, ref dayAppearanceData, ref requestedProps);
					}

					// determine settings for the work day
					bool isWorkDayContext = context == TimeSlotAppearanceResolutionContext.WorkDay || context == TimeSlotAppearanceResolutionContext.NonWorkDay;
					// Day contexts always count as an even hour; time slots count as one only when
					// they start on minute 0. For example a working-hour slot at 9:30 is not even,
					// one at 9:00 is.
					bool isEvenHour = isWorkDayContext || startDateTime.Minute == 0;

					// isWorkDayContext is passed in the method's isDay parameter.
					this.ResolveTimeSlotDefaultAppearance(phase, context, viewStyle, controlColorScheme, 
						isWorkDayContext, isEvenHour, isWorkingHour, isWorkDay, ref defaultAppearance);
					AppearanceData.Merge(ref appearance, ref defaultAppearance, ref requestedProps);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Merges the control-level appearances for a time slot. Hour contexts use the owner's
		/// time-of-day appearance and the control's working or non-working hour appearance but skip
		/// the calendar look. Day contexts use the owner with zero times, the same control
		/// appearances and then the calendar look. Week, Month, Year and any other context get only
		/// the calendar look.
		/// </summary>
		void internalCurrentDayResolveControlAppearance(
			TimeSlotAppearanceResolutionContext context,
			Owner owner,
			DateTime startDateTime, 
			DateTime endDateTime, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			UIRole uiRole, 
			UltraScheduleControlRoleBase componentRole)
		{
			bool resolveCalendarLookSettings = true;
			bool isWorkingHour = context == TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour;
			bool isNonWorkingHour = context == TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour;
			bool isWorkDay = context == TimeSlotAppearanceResolutionContext.WorkDay;
			bool isNonworkDay = context == TimeSlotAppearanceResolutionContext.NonWorkDay;

			switch (context)
			{
				case TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour:
				case TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour:
					// Hour slots never take calendar-look day, week, month or year settings.
					resolveCalendarLookSettings = false;

			        // Without an owner, only the control's own time-slot appearance applies.
			        if (owner != null)
					{
						owner.ResolveTimeSlotAppearance(startDateTime.TimeOfDay, endDateTime.TimeOfDay, startDateTime, null, isWorkingHour,
							ref appearance, ref requestedProps);
					}

					if (isWorkingHour)
						this.timelineControl.MergeAppearance(TimelineAppearance.TimeSlotWorkingHour, ref appearance, ref requestedProps);
					else if (isNonWorkingHour)
						this.timelineControl.MergeAppearance(TimelineAppearance.TimeSlotNonWorkingHour, ref appearance, ref requestedProps);
					break;
				case TimeSlotAppearanceResolutionContext.WorkDay:
				case TimeSlotAppearanceResolutionContext.NonWorkDay:
					if (owner != null)
					{
						// The extra false argument selects a different owner overload from the
						// hour case.
						owner.ResolveTimeSlotAppearance(TimeSpan.Zero, TimeSpan.Zero, startDateTime, null, isWorkDay,
							ref appearance, ref requestedProps, false);
					}

					// Work days reuse the working-hour appearance and non-work days the
					// non-working-hour appearance.
					if (isWorkDay)
						this.timelineControl.MergeAppearance(TimelineAppearance.TimeSlotWorkingHour, ref appearance, ref requestedProps);
					else if (isNonworkDay)
						this.timelineControl.MergeAppearance(TimelineAppearance.TimeSlotNonWorkingHour, ref appearance, ref requestedProps);
					break;
			}
			if (resolveCalendarLookSettings)
			{
				this.MergeCalendarLookAppearances_TimeSlot(
					componentRole, 
					this.timelineControl.CalendarLook, 
					startDateTime, 
					uiRole, 
					context, 
					ref appearance, 
					ref requestedProps);
			}
		}

		/// <summary>
		/// Virtual defaults for time slots; only the Final phase sets anything. The four hour and
		/// day contexts pick working or non-working back and border colors; every other context
		/// gets a plain window-style background.
		/// </summary>
		protected virtual void ResolveTimeSlotDefaultAppearance(AppearanceResolutionPhase phase, TimeSlotAppearanceResolutionContext context, ViewStyle viewStyle, Outlook2007ColorScheme colorScheme, bool isDay, bool isEvenHour, bool isWorkingHour, bool isWorkDay, ref AppearanceData defaultAppearance)
		{
			switch (phase)
			{
				case AppearanceResolutionPhase.Final:
					switch (context)
					{
						case TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour:
						case TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour:
						case TimeSlotAppearanceResolutionContext.WorkDay:
						case TimeSlotAppearanceResolutionContext.NonWorkDay:
							// Without a scheme the colors come from UltraDayView's defaults for
							// the view style, with true meaning working hour.
							Color workingHourBackColor = colorScheme != null ? colorScheme.WorkingHourTimeSlotBackColor : UltraDayView.GetDefaultTimeSlotBackColor(viewStyle, true);
							Color nonWorkingHourBackColor = colorScheme != null ? colorScheme.NonWorkingHourTimeSlotBackColor : UltraDayView.GetDefaultTimeSlotBackColor(viewStyle, false);

							// With a scheme, even hours share TimeSlotHourBorderColor and other
							// slots use the working or non-working minute border color; without
							// one, the day view default border is used.
							Color workingHourBorderColor = colorScheme != null && isEvenHour ? colorScheme.TimeSlotHourBorderColor :
								colorScheme != null && !isEvenHour ? colorScheme.WorkingHourTimeSlotMinuteBorderColor :
								UltraDayView.GetDefaultTimeSlotBorderColor(viewStyle, true);
							
							Color nonWorkingHourBorderColor = colorScheme != null && isEvenHour ? colorScheme.TimeSlotHourBorderColor :
								colorScheme != null && !isEvenHour ? colorScheme.NonWorkingHourTimeSlotMinuteBorderColor :
								UltraDayView.GetDefaultTimeSlotBorderColor(viewStyle, false);

							// Working hours and work days take the working colors; the other two
							// contexts take the non-working colors.
							bool workingHourContext = context == TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour
								|| context == TimeSlotAppearanceResolutionContext.WorkDay;
							defaultAppearance.BackColor = workingHourContext ? workingHourBackColor : nonWorkingHourBackColor;
							defaultAppearance.BorderColor = workingHourContext ? workingHourBorderColor : nonWorkingHourBorderColor;
							break;
						// With a scheme the back color is White and the border the scheme's
						// OwnerBorderColor; otherwise SystemColors.Window and WindowText.
						default:
							defaultAppearance.BackColor = colorScheme != null ? Color.White : SystemColors.Window;
							defaultAppearance.BorderColor = colorScheme != null ? colorScheme.OwnerBorderColor : SystemColors.WindowText;
							break;
					}
					break;
				default:
					break;
			}
		}

		#endregion //ResolveTimeSlotAppearance

		#region ResolveControlAppearanceHelper

		/// <summary>
		/// Resolves the control's own appearance using the control's current component role.
		/// </summary>
		public void ResolveControlAppearanceHelper(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			UltraScheduleControlRoleBase componentRole = this.timelineControl.ComponentRole;
			this.ResolveControlAppearanceHelper(ref appData, ref requestedProps, componentRole);
		}

		/// <summary>
		/// Layers the ControlRole styling and the control's Main appearance according to the
		/// resolution order, then fills what is left with control defaults.
		/// </summary>
		public void ResolveControlAppearanceHelper(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UltraScheduleControlRoleBase componentRole)
		{
			UltraCalendarLook appStyleOverride = this.timelineControl.CalendarLook;

			// get the appearance settings using the StyleManager (context aware)
			UIRole uiRole = this.timelineControl.ControlRole;
			RoleState combinedState = RoleState.Normal;
			// With no component role the order falls back to ControlThenStyle.
			ResolutionOrderInfo resolutionOrder = componentRole != null ? componentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlThenStyle);
			// A missing ControlRole skips both styling steps but not the control's own appearance.
			if (uiRole != null && resolutionOrder.UseStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, combinedState, ref appData, ref requestedProps);
			if (resolutionOrder.UseControlInfo)
				this.timelineControl.MergeAppearance(TimelineAppearance.Main, ref appData, ref requestedProps);
			if (uiRole != null && resolutionOrder.UseStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, combinedState, ref appData, ref requestedProps);

			// resolve defaults for empty property values
			AppearanceData defaultAppearance = new AppearanceData();

			// The color scheme collection is only read in the Office2007 view style.
			bool isOffice2007 = this.timelineControl.ViewStyleResolved == ViewStyle.Office2007;
			Outlook2007ColorSchemeCollection appStyleResult = isOffice2007 ? appStyleOverride.Outlook2007ColorSchemes : null;
			Outlook2007ColorScheme colorScheme = isOffice2007 ? appStyleResult.DefaultScheme : null;
			this.ResolveControlDefaultAppearance(isOffice2007, colorScheme, ref defaultAppearance);

			AppearanceData.Merge(ref appData, ref defaultAppearance, ref requestedProps);
		}

		#region ResolveControlDefaultAppearance

		/// <summary>
		/// In high contrast mode the back color is SystemColors.Window and the border ControlDark,
		/// whatever the scheme; otherwise the scheme's control colors, or Control and ControlDark
		/// without a scheme.
		/// </summary>
		protected virtual void ResolveControlDefaultAppearance(bool isOffice2007, Outlook2007ColorScheme colorScheme, ref AppearanceData defaultAppearance)
		{
			Color controlBackColor = colorScheme != null ? colorScheme.ControlBackColor : SystemColors.Control;
			Color controlBorderColor = colorScheme != null ? colorScheme.ControlBorderColor : SystemColors.ControlDark;

			defaultAppearance.BackColor = Utilities.IsHighContrast ? SystemColors.Window : controlBackColor;
			defaultAppearance.BorderColor = Utilities.IsHighContrast ? SystemColors.ControlDark : controlBorderColor;
		}

		#endregion //ResolveControlDefaultAppearance

		#endregion //ResolveControlAppearanceHelper

		#region Private/Internal Methods

		#region MergeCalendarLookAppearances

		/// <summary>
		/// Adds calendar-look header settings for date intervals. Time intervals, a null look or a
		/// null interval return without change.
		/// </summary>
		private void MergeCalendarLookAppearances_ColumnHeader(UltraScheduleControlRoleBase componentRole, UltraCalendarLook calendarLook, DateTimeInterval dateTimeInterval, DateTime? dateTime, bool isSpecific, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (calendarLook == null || dateTimeInterval == null)
				return;

			if (dateTimeInterval is TimeInterval)
				return;

			DateInterval dateInterval = dateTimeInterval as DateInterval;
			if (dateInterval == null)
				return;

			// The interval count decides between date-specific and generic settings: with Interval
			// 1 and a date, the look resolves that exact day, week or month; otherwise only the
			// generic header appearance is merged if it exists.
			int interval = dateTimeInterval.Interval;

			// The isSpecific argument is replaced here by this test.
			isSpecific = interval == 1 && dateTime != null;
			DateIntervalUnits intervalUnit = dateInterval.IntervalUnits;
			UltraCalendarInfo calendarInfo = this.timelineControl.CalendarInfo;
			// Active-date, selection and alternate-month flags all default to false when no date
			// was given.
			bool isCurrentDay = dateTime == null ? false : calendarInfo.IsDateActive(dateTime.Value);
			bool isSelected = dateTime == null ? false : calendarInfo.SelectedDateRanges.Exists(dateTime.Value);
			bool isMonthAlternate = dateTime == null ? false : VisibleMonth.IsMonthAlternate(dateTime.Value.Month);

			switch (intervalUnit)
			{
				case DateIntervalUnits.Days:
					if (isSpecific)
						calendarLook.ResolveDayHeaderAppearance(componentRole, dateTime.Value, ref appearance, ref requestedProps, isSelected, isCurrentDay, isMonthAlternate, calendarInfo, false);
					else
					{
						if (calendarLook.HasDayHeaderAppearance)
							calendarLook.DayHeaderAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;
				// For a one-week interval, the date is turned into a week number and day index
				// through the calendar info before resolving the week header.
				case DateIntervalUnits.Weeks:
					if (isSpecific)
					{
						// get the week number and day index
						int weekNumber, weekDayIndex;
						weekNumber = calendarInfo.GetWeekNumberForDate(dateTime.Value, out weekDayIndex);
						calendarLook.ResolveWeekHeaderAppearance(componentRole, weekNumber, weekDayIndex, ref appearance, ref requestedProps, false);
					}
					else
					{
						if (calendarLook.HasWeekHeaderAppearance)
							calendarLook.WeekHeaderAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;
				case DateIntervalUnits.Months:
					if (isSpecific)
						calendarLook.ResolveMonthHeaderAppearance(componentRole, (YearMonthEnum)dateTime.Value.Month, dateTime.Value.Year, ref appearance, ref requestedProps, isMonthAlternate, false);
					else
					{
						if (calendarLook.HasMonthHeaderAppearance)
							calendarLook.MonthHeaderAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;
				// Year headers take no calendar-look settings.
				case DateIntervalUnits.Years:
					break;
			}
		}

		/// <summary>
		/// Adds calendar-look day, week, month or year settings to a time slot. It returns without
		/// change when the primary interval is not a DateInterval, so time-based intervals never
		/// get this layer.
		/// </summary>
		private void MergeCalendarLookAppearances_TimeSlot(UltraScheduleControlRoleBase componentRole, UltraCalendarLook calendarLook, DateTime date, UIRole uiRole, TimeSlotAppearanceResolutionContext context, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			DateInterval primaryInterval = this.timelineControl.PrimaryInterval as DateInterval;
			if (primaryInterval == null)
				return;

			UltraCalendarInfo calendarInfo = this.timelineControl.CalendarInfo;
			bool isCurrentDay = calendarInfo.IsDateActive(date);
			bool isMonthAlternate = VisibleMonth.IsMonthAlternate(date.Month);

			int interval = primaryInterval.Interval;
			// With an interval of 1 the look resolves the specific date, week, month or year;
			// larger intervals use only the generic appearance.
			bool isSpecificInterval = interval == 1;

			switch (context)
			{
				// Both day contexts resolve the same day appearance; selection is passed as false.
				case TimeSlotAppearanceResolutionContext.WorkDay:
				case TimeSlotAppearanceResolutionContext.NonWorkDay:
					if (isSpecificInterval)
						calendarLook.ResolveDayAppearance(componentRole, date, ref appearance, ref requestedProps, false, isCurrentDay, false, isMonthAlternate, calendarInfo, false);
					else
					{
						if (calendarLook.HasDayAppearance)
							calendarLook.DayAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;

				case TimeSlotAppearanceResolutionContext.Week:
					if (isSpecificInterval)
					{
						// get the week number and day index
						int weekNumber, weekDayIndex;
						weekNumber = calendarInfo.GetWeekNumberForDate(date, out weekDayIndex);
						calendarLook.ResolveWeekAppearance(componentRole, weekNumber, weekDayIndex, ref appearance, ref requestedProps, false);
					}
					else
					{
						if (calendarLook.HasWeekAppearance)
							calendarLook.WeekAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;

				case TimeSlotAppearanceResolutionContext.Month:
					if (isSpecificInterval)
						calendarLook.ResolveMonthAppearance(componentRole, (YearMonthEnum)date.Month, date.Year, ref appearance, ref requestedProps, isMonthAlternate, false);
					else
					{
						if (calendarLook.HasMonthAppearance)
							calendarLook.MonthAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;

				// Years only have a specific form: a one-year interval merges the YearLook day
				// appearance for that year when one exists, and larger intervals merge nothing.
				case TimeSlotAppearanceResolutionContext.Year:
					if (isSpecificInterval)
					{
						int year = date.Year;
						YearLook yearLook = calendarLook.HasYearLook(year) ? calendarLook.GetYearLook(year) : null;
						if (yearLook != null && yearLook.HasDayAppearance)
							yearLook.DayAppearance.MergeData(ref appearance, ref requestedProps);
					}
					break;
			}
		}

		#endregion //MergeCalendarLookAppearances

		#region MergeSelectedDateTimeRangeAppearance

		/// <summary>
		/// Virtual hook called during the Selected time-slot phase when control settings are used;
		/// the base implementation adds nothing.
		/// </summary>
		internal virtual void MergeSelectedDateTimeRangeAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{

		}

		#endregion //MergeSelectedDateTimeRangeAppearance

		#region IsCurrentDay

		/// <summary>
		/// True only for a one-day DateInterval whose slot starts today in a WorkDay or NonWorkDay
		/// context. For example a two-day interval, a week interval or an hour slot of today all
		/// give false.
		/// </summary>
		internal static bool IsCurrentDay(TimeSlotAppearanceResolutionContext context, DateTimeInterval interval, DateTime startDateTime)
		{
            bool isCurrentDay = interval is DateInterval && ((DateInterval)interval).Interval == 1 && ((DateInterval)interval).IntervalUnits == DateIntervalUnits.Days &&
                startDateTime.Date == DateTime.Today && (context == TimeSlotAppearanceResolutionContext.WorkDay || context == TimeSlotAppearanceResolutionContext.NonWorkDay);

            return isCurrentDay;
		}

		#endregion //IsCurrentDay

		#region GetUIRole

		/// <summary>
		/// Maps a time-slot context to its styling role: hour contexts use the timeline's own
		/// roles, while day, week and month contexts use the component role's schedule roles. Any
		/// other context, such as Year, returns null.
		/// </summary>
		internal static UIRole GetUIRole(ITimelineControl timeline, TimeSlotAppearanceResolutionContext context, bool isCurrentDay)
		{
			UltraScheduleControlRoleBase componentRole = timeline.ComponentRole;
			componentRole.GetResolutionOrderInfo();
			TimelineViewApplicationStylingRole? timelineRole = null;
			ScheduleControlBaseApplicationStylingRole? controlRole = null;
			bool isWorkDay;
			switch (context)
			{
				case TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour:
					timelineRole = TimelineViewApplicationStylingRole.TimelineViewTimeSlotWorkingHour;
					break;
				case TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour:
					timelineRole = TimelineViewApplicationStylingRole.TimelineViewTimeSlotNonWorkingHour;
					break;
				case TimeSlotAppearanceResolutionContext.WorkDay:
				case TimeSlotAppearanceResolutionContext.NonWorkDay:
					isWorkDay = context == TimeSlotAppearanceResolutionContext.WorkDay;
					// The current day role takes precedence over the working or non-working day
					// roles.
					controlRole = (isCurrentDay ?
						ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDay :
						isWorkDay ?
						ScheduleControlBaseApplicationStylingRole.ScheduleWorkingDay :
						ScheduleControlBaseApplicationStylingRole.ScheduleNonWorkingDay);
					break;
				case TimeSlotAppearanceResolutionContext.Week:
					controlRole = ScheduleControlBaseApplicationStylingRole.ScheduleWeek;
					break;
				case TimeSlotAppearanceResolutionContext.Month:
					controlRole = ScheduleControlBaseApplicationStylingRole.ScheduleMonth;
					break;
			}
			// A timeline role, when chosen, is used instead of any schedule control role.
			if (timelineRole != null)
			{
				return timeline.GetRole((TimelineViewApplicationStylingRole)timelineRole);
			}
			return (controlRole != null) ? componentRole.GetRole(controlRole.Value) : null;
		}

		#endregion //GetUIRole

		#endregion //Private/Internal Methods
	}
}
