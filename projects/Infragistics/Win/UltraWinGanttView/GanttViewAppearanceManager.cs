/*
 * Supplies the Gantt view's default and resolved appearances. It overrides the timeline defaults
 * for column headers, navigation buttons, the control and time slots, and resolves appearances for
 * the vertical splitter, dependency links and the parts of a task bar. Task resolution walks the
 * resolution phases in enum order and combines application-styling roles, per-task and
 * control-wide TimelineSettings appearances, inheritable control properties and fixed built-in
 * colors. It also lazily loads three cursors from embedded resources and caches bar-text sizes per
 * task, a cache that is cleared whenever the control's Metrics raise PropertyChanged. Dispose
 * undoes the constructor's event subscription and releases the cursors and their streams.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGanttView
{
	internal class GanttViewAppearanceManager : TimelineControlAppearanceManagerBase
	{
		/// <summary>
		/// Kept as the concrete UltraGanttView so Gantt-specific members (ComponentRole,
		/// TimelineSettings, Metrics, GetResolvedTaskSettings, IsPrint) are reachable without
		/// casting.
		/// </summary>
		private UltraGanttView control;

		internal GanttViewAppearanceManager(UltraGanttView control)
			: base(control)
		{
			this.control = control;
			// Any Metrics property change empties the bar-text measurement cache. Dispose removes
			// this handler, so the subscription lasts as long as this manager.
			this.control.Metrics.PropertyChanged += OnControlPropertyChanged;
		}

		#region Cursor Stuff

		/// <summary>
		/// Null until DurationCursor is first read; the stream field doubles as the loaded flag.
		/// Dispose resets it to null, so reading the property after Dispose loads the resource
		/// again.
		/// </summary>
		private System.IO.Stream durationCursorStream;
		private Cursor durationCursor;
		public Cursor DurationCursor
		{
			get
			{
				if (this.durationCursorStream == null)
				{
					Type myType = typeof(UltraGanttView);
					// The GetManifestResourceStream(Type, string) overload scopes the resource
					// name by the namespace of the UltraGanttView type.
					this.durationCursorStream = myType.Module.Assembly.GetManifestResourceStream(myType, "Chart.duration.cur");
					this.durationCursor = new Cursor(this.durationCursorStream);
				}
				return this.durationCursor;
			}
		}

		private System.IO.Stream percentCompleteCursorStream;
		private Cursor percentCompleteCursor;
		/// <summary>
		/// Same lazy pattern as DurationCursor, for a different embedded cursor resource.
		/// </summary>
		public Cursor PercentCompleteCursor
		{
			get
			{
				if (this.percentCompleteCursorStream == null)
				{
					Type myType = typeof(UltraGanttView);
					this.percentCompleteCursorStream = myType.Module.Assembly.GetManifestResourceStream(myType, "Chart.percentComplete.cur");
					this.percentCompleteCursor = new Cursor(this.percentCompleteCursorStream);
				}
				return this.percentCompleteCursor;
			}
		}

		private System.IO.Stream moveCursorStream;
		private Cursor moveCursor;
		/// <summary>
		/// Same lazy pattern as DurationCursor, for a different embedded cursor resource.
		/// </summary>
		public Cursor MoveCursor
		{
			get
			{
				if (this.moveCursorStream == null)
				{
					Type myType = typeof(UltraGanttView);
					this.moveCursorStream = myType.Module.Assembly.GetManifestResourceStream(myType, "Chart.move.cur");
					this.moveCursor = new Cursor(this.moveCursorStream);
				}
				return this.moveCursor;
			}
		}

		#endregion // Cursor Stuff
		#region Timeline Resolution

		/// <summary>
		/// During AppRoleBeforeControlRole the base timeline defaults apply, and during
		/// AppRoleAlways the header gets a fixed system-color vertical gradient. The control-role
		/// phases, and any phase not listed, leave the appearance unchanged.
		/// </summary>
		protected override void ResolveColumnHeaderDefaultAppearance(AppearanceResolutionPhase phase, bool isOffice2007, Outlook2007ColorScheme colorScheme, ref AppearanceData defaultAppearance)
		{
			switch (phase)
			{
				case AppearanceResolutionPhase.AppRoleBeforeControlRole:
					base.ResolveColumnHeaderDefaultAppearance(phase, isOffice2007, colorScheme, ref defaultAppearance);
					break;
				case AppearanceResolutionPhase.AppRoleAlways:
					defaultAppearance.BackColor = SystemColors.Control;
					defaultAppearance.BackColor2 = SystemColors.ControlDark;
					defaultAppearance.BackGradientStyle = GradientStyle.Vertical;
					defaultAppearance.ForeColor = SystemColors.ControlText;
					defaultAppearance.BorderColor = SystemColors.ControlDark;
					defaultAppearance.BorderColor2 = Color.Transparent;
					defaultAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
					break;

				// Ignore the Before/After phases
				case AppearanceResolutionPhase.ControlRoleBeforeAppRole:
				case AppearanceResolutionPhase.ControlRoleAfterAppRole:
					break;
			}
		}

		/// <summary>
		/// Same phase split as the column header: base defaults first, then system-color text and
		/// border over a transparent background, with GrayText when disabled. The isOffice2007,
		/// enabled and colorScheme inputs only reach the base call.
		/// </summary>
		protected override void ResolveNavigationButtonDefaultAppearance(AppearanceResolutionPhase phase, bool isOffice2007, bool enabled, Outlook2007ColorScheme colorScheme, ref AppearanceData defaultAppearance)
		{
			switch (phase)
			{
				case AppearanceResolutionPhase.AppRoleBeforeControlRole:
					base.ResolveNavigationButtonDefaultAppearance(phase, isOffice2007, enabled, colorScheme, ref defaultAppearance);
					break;
				case AppearanceResolutionPhase.AppRoleAlways:
					defaultAppearance.ForeColor = SystemColors.ControlText;
					defaultAppearance.BorderColor = SystemColors.ControlDarkDark;
					defaultAppearance.BackColor = Color.Transparent;
					defaultAppearance.BackColor2 = Color.Transparent;
					defaultAppearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
					defaultAppearance.ForeColorDisabled = SystemColors.GrayText;
					break;

				// Ignore the Before/After phases
				case AppearanceResolutionPhase.ControlRoleBeforeAppRole:
				case AppearanceResolutionPhase.ControlRoleAfterAppRole:
					break;
			}
		}

		/// <summary>
		/// Under high contrast the background is Window, otherwise Control. Printing uses a
		/// WindowFrame border; on screen the border is ControlDark.
		/// </summary>
		protected override void ResolveControlDefaultAppearance(bool isOffice2007, Outlook2007ColorScheme colorScheme, ref AppearanceData defaultAppearance)
		{
			defaultAppearance.BackColor = Infragistics.Win.Utilities.IsHighContrast ?
				SystemColors.Window : SystemColors.Control;

			if (this.control.IsPrint)
				defaultAppearance.BorderColor = SystemColors.WindowFrame;
			else
				defaultAppearance.BorderColor = Infragistics.Win.Utilities.IsHighContrast ? 
					SystemColors.ControlDark : SystemColors.ControlDark;
		}

		protected override void ResolveTimeSlotDefaultAppearance(AppearanceResolutionPhase phase, TimeSlotAppearanceResolutionContext context, UltraWinSchedule.ViewStyle viewStyle, Outlook2007ColorScheme colorScheme, bool isDay, bool isEvenHour, bool isWorkingHour, bool isWorkDay, ref AppearanceData defaultAppearance)
		{
			// A context that lies entirely within working hours is painted as a work day, whatever
			// the caller passed for isWorkDay.
			if (DateTimeInterval.IsAlwaysInWorkingHours(context))
				isWorkDay = true;

			// Only AppRoleAlways contributes. Example: a non-working hour on a work day gets
			// Window because either flag is enough, and only a non-working hour on a non-work day
			// gets Control. Borders are always transparent.
			switch (phase)
			{
				case AppearanceResolutionPhase.AppRoleAlways:
					defaultAppearance.BackColor = isWorkingHour || isWorkDay ? SystemColors.Window : SystemColors.Control;
					defaultAppearance.BorderColor = Color.Transparent;
					defaultAppearance.BorderColor2 = Color.Transparent;
					break;
			}
		}

		#endregion // Timeline Resolution
		#region Color Resolution

		/// <summary>
		/// Resolves the splitter in up to three steps, each switched on by the role's resolution
		/// order: the app-style role before, then the control's VerticalSplitterAppearance, then
		/// the app-style role after. The role is always queried in the Normal state, whatever state
		/// is passed in.
		/// </summary>
		public void ResolveVerticalSplitterAppearance(Infragistics.Win.AppStyling.RoleState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGanttViewRole role = this.control.ComponentRole as UltraGanttViewRole;

			ResolutionOrderInfo resolutionOrder = role.GetResolutionOrderInfo();
			bool beforeAppRole = resolutionOrder.UseStyleBefore;
			bool afterAppRole = resolutionOrder.UseStyleAfter;
			bool controlRole = resolutionOrder.UseControlInfo;

			// The splitter has a single styling role, so no element or task state is involved in
			// picking it.
			GanttViewApplicationStylingRole roleId = GanttViewApplicationStylingRole.GanttViewVerticalSplitterBar;
			var uiRole = role.GetRole(roleId);
			RoleState forRole = Infragistics.Win.AppStyling.RoleState.Normal;
			if (beforeAppRole && null != uiRole)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, forRole, ref appearance, ref requestedProps);

			// The control-level appearance is merged only when it has been explicitly set, that
			// is, when ShouldSerializeVerticalSplitterAppearance returns true.
			if (controlRole && this.control.ShouldSerializeVerticalSplitterAppearance())
				this.control.VerticalSplitterAppearance.MergeData(ref appearance, ref requestedProps);
		
			if (afterAppRole && null != uiRole)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, forRole, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Handles only the link line and the two arrows. Any other element leaves appearance and
		/// requestedProps untouched.
		/// </summary>
		public void ResolveLinkElementAppearance(Task predecessor, TaskElement element, Infragistics.Win.AppStyling.RoleState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			switch (element)
			{
				case TaskElement.LinkLine:
				case TaskElement.LinkArrowLeft:
				case TaskElement.LinkArrowRight:
					UltraGanttViewRole role = this.control.ComponentRole as UltraGanttViewRole;

					ResolutionOrderInfo resolutionOrder = role.GetResolutionOrderInfo();
					bool beforeAppRole = resolutionOrder.UseStyleBefore;
					bool afterAppRole = resolutionOrder.UseStyleAfter;
					bool controlRole = resolutionOrder.UseControlInfo;

					// LinkArrowRight is the final branch of this conditional; the outer case
					// admits only the three link elements, so it can only be reached by the right
					// arrow.
					GanttViewApplicationStylingRole roleId = element == TaskElement.LinkArrowLeft 
						? GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowLeft 
						: element == TaskElement.LinkLine ? GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkLine
						: GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowRight;

					var uiRole = role.GetRole(roleId);
					RoleState forRole = Infragistics.Win.AppStyling.RoleState.Normal;
					if (beforeAppRole && null != uiRole)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, forRole, ref appearance, ref requestedProps);

					if (controlRole)
					{
						// DependencyLinkColor is considered only when the control's
						// TimelineSettings have been set, and Color.Empty means no override.
						Color colorOverride = this.control.ShouldSerializeTimelineSettings() ? 
							this.control.TimelineSettings.DependencyLinkColor : Color.Empty;

						if (!colorOverride.IsEmpty)
						{
							// The override fills ForeColor and BorderColor only where the
							// before-app-role step has not already set them.
							if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
								appearance.ForeColor = colorOverride;

							if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
								appearance.BorderColor = colorOverride;
						}
					}

					if (afterAppRole && null != uiRole)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, forRole, ref appearance, ref requestedProps);

					// Built-in colors apply only if nothing so far has set ForeColor. In that case
					// the line gets the line color for both properties, while an arrow gets the
					// arrow color as ForeColor and the line color as BorderColor; both are
					// assigned here even if BorderColor was set earlier.
					if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = element == TaskElement.LinkLine ? Project2010Colors.DependencyLinkLineColor : Project2010Colors.DependencyLinkArrowColor;
						appearance.BorderColor = Project2010Colors.DependencyLinkLineColor;
					}
					break;
			}
		}
		
		
		
		/// <summary>
		/// Entry point for every task-bar part. It derives the styling role from the element and
		/// the task's summary and milestone state. It then passes every resolution phase except
		/// AppRoleAfterControlRole and ControlRoleBeforeAppRole to ResolveTaskAppearanceByPhase, in
		/// the order Enum.GetValues returns them (ascending underlying value).
		/// </summary>
		public void ResolveTaskAppearance(Task task, TaskElement element, Infragistics.Win.AppStyling.RoleState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isMeasurement)
		{
			UltraGanttViewRole role = this.control.ComponentRole as UltraGanttViewRole;

			ResolutionOrderInfo resolutionOrder = role.GetResolutionOrderInfo();

			Array phaseList = Enum.GetValues(typeof(AppearanceResolutionPhase));

			// Both flags are false for a null task, so it maps to the plain task roles and is
			// resolved without per-task settings.
			bool isSummary = null != task && task.IsSummary;
			bool isMilestone = null != task && task.MilestoneResolved;

			// the control is ignorant of specific events and roles but we need
			// an easy way to associate them :-/.
			//
			var roleId = RoleIdFromElement(element, isSummary, isMilestone);

			// An element without a role (RoleIdFromElement returned null) skips every app-style
			// step, because each step checks taskRole for null.
			var taskRole = roleId.HasValue ? role.GetRole(roleId.Value) : null;

			// we need to make sure those apply for a measurement
			if (isMeasurement)
			{
				// Measurement callers such as MeasureBarText get bold, italic and underline set to
				// True and requested before any phase runs.
				appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontBold;

				appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontItalic;

				appearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontUnderline;
			}

			foreach (int phaseAsInt in phaseList)
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)phaseAsInt;

				// these don't really apply
				switch (phase)
				{
					case AppearanceResolutionPhase.AppRoleAfterControlRole:
					case AppearanceResolutionPhase.ControlRoleBeforeAppRole:
						continue;
				}

				ResolveTaskAppearanceByPhase(task, element, state, role, resolutionOrder, taskRole, ref appearance, ref requestedProps, phase, isMeasurement);
			}
		}

		/// <summary>
		/// Performs one phase of task resolution. The enabled flag comes from the control's
		/// resolved settings for the task and defaults to true when there is no task; it only
		/// affects the built-in colors of the AppRoleAlways phase.
		/// </summary>
		private void ResolveTaskAppearanceByPhase(Task task, TaskElement element, Infragistics.Win.AppStyling.RoleState state, UltraGanttViewRole componentRole, ResolutionOrderInfo resolutionOrder, UIRole taskRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, bool isMeasurement)
		{
			RoleState forRole = Infragistics.Win.AppStyling.RoleState.Normal;
			ResolvedTaskSettings resolvedTaskSettings = task != null ? this.control.GetResolvedTaskSettings(task) : null;
			bool isSummary = null != task && task.IsSummary;
			bool isMilestone = null != task && task.MilestoneResolved;
			bool enabled = resolvedTaskSettings != null ? resolvedTaskSettings.Enabled : true;

			bool beforeAppRole = resolutionOrder.UseStyleBefore;
			bool afterAppRole = resolutionOrder.UseStyleAfter;
			bool useControlInfo = resolutionOrder.UseControlInfo;

			AppearanceBase appearanceOverride = null;

			switch (phase)
			{
				// Applies the role's Disabled-state appearance, and only when the passed state
				// includes the Disabled flag; otherwise this phase returns without changes. Either
				// app-style ordering flag is enough to enable it.
				case AppearanceResolutionPhase.ControlRoleAlways:
					forRole = RoleState.Disabled;
					if (forRole != (state & forRole))
						return;

					if ((beforeAppRole || afterAppRole) && null != taskRole)
						ApplicationStylingUtilities.ResolveAppearance(taskRole, forRole, ref appearance, ref requestedProps);

					break;
				case AppearanceResolutionPhase.AppRoleBeforeControlRole:
					forRole = RoleState.Normal;
					if (beforeAppRole && null != taskRole)
						ApplicationStylingUtilities.ResolveAppearance(taskRole, forRole, ref appearance, ref requestedProps);

					//  apply properties from TimelineSettings.BarSettings and BarSettingsMilestone
					//
					if (useControlInfo && null != task)
					{
						// Per-task TimelineSettings are merged ahead of the control-wide
						// TimelineSettings. The GetAppearance overloads pick the bar settings and
						// the element's appearance, and return null when nothing was set.
						appearanceOverride = GetAppearance(task, element, isSummary, isMilestone);
						if (null != appearanceOverride)
							appearanceOverride.MergeData(ref appearance, ref requestedProps);

						appearanceOverride = GetAppearance(this.control, element, isSummary, isMilestone);
						if (null != appearanceOverride)
							appearanceOverride.MergeData(ref appearance, ref requestedProps);
					}

					if (afterAppRole && null != taskRole)
						ApplicationStylingUtilities.ResolveAppearance(taskRole, forRole, ref appearance, ref requestedProps);
					break;
				case AppearanceResolutionPhase.ControlRoleAfterAppRole:
					// Only the inheritable control properties that are still requested are
					// resolved from the control. They are removed from requestedProps during the
					// helper call, and whatever the helper leaves in toBeResolved is added back.
					// Example: if ForeColor is inheritable and Image is not, a request of
					// ForeColor plus Image passes just ForeColor to the helper while
					// requestedProps holds only Image.
					AppearancePropFlags toBeResolved = TimelineControlAppearanceManagerBase.InheritableControlProperties;
					toBeResolved &= requestedProps;

					requestedProps &= ~toBeResolved;
					
					this.ResolveControlAppearanceHelper(ref appearance, ref toBeResolved, componentRole);

					requestedProps |= toBeResolved;
					break;
				case AppearanceResolutionPhase.AppRoleAlways:
					// Built-in defaults are assembled in a separate AppearanceData and merged in
					// last, through the same requestedProps mask as every other source.
					AppearanceData fixedAppearance = new Infragistics.Win.AppearanceData();
					
					switch (element)
					{
						case TaskElement.StartIndicator:
						case TaskElement.EndIndicator:
							ResolveTaskAppearanceFinal_StartEndIndicator(task, state, enabled, ref fixedAppearance);
							break;
						case TaskElement.MilestoneIndicator:
							ResolveTaskAppearanceFinal_MilestoneIndicator(task, state, enabled, ref fixedAppearance);
							break;
						case TaskElement.DeadlineIndicator:
							ResolveTaskAppearanceFinal_DeadlineIndicator(task, state, enabled, ref fixedAppearance);
							break;
						case TaskElement.PercentCompleteBar:
							ResolveTaskAppearanceFinal_PercentCompleteBar(task, state, enabled, ref fixedAppearance);
							break;
						case TaskElement.TaskBar:
							ResolveTaskAppearanceFinal_TaskBar(task, state, enabled, ref fixedAppearance);
							break;
						case TaskElement.BarTextLeft:
						case TaskElement.BarTextRight:
						case TaskElement.BarTextInside:
							ResolveTaskAppearanceFinal_BarText(task, element, state, enabled, ref fixedAppearance);
							break;
					}

					// These two are set for every element and replace any fore colors that the
					// element helpers assigned.
					fixedAppearance.ForeColor = SystemColors.ControlText;
					fixedAppearance.ForeColorDisabled = SystemColors.GrayText;

					// Merge this app role "don't really care" appearance.
					//
					AppearanceData.Merge(ref appearance, ref fixedAppearance, ref requestedProps);

					break;
			}
		}

		/// <summary>
		/// Text to the right of the bar is left-aligned, text to the left is right-aligned and text
		/// inside is centered. Milestone and summary text is centered vertically; other text is
		/// top-aligned.
		/// </summary>
		private static void ResolveTaskAppearanceFinal_BarText(Task task, TaskElement element, Infragistics.Win.AppStyling.RoleState state, bool enabled, ref AppearanceData defaultAppearance)
		{
			switch (element)
			{
				case TaskElement.BarTextRight:
					defaultAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
					break;
				case TaskElement.BarTextLeft:
					defaultAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					break;
				case TaskElement.BarTextInside:
					defaultAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
					break;
			}

			bool isSummary = task != null ? task.IsSummary : false;
			bool isMilestone = task != null ? task.MilestoneResolved : false;

			defaultAppearance.TextVAlign = isMilestone || isSummary ? VAlign.Middle : VAlign.Top;
			defaultAppearance.ForeColor = SystemColors.ControlText;
			defaultAppearance.ForeColorDisabled = SystemColors.GrayText;
		}

		/// <summary>
		/// Diagonal gradient from the dark to the light endpoint color. A disabled task only
		/// changes the border here; the BackColorDisabled pair is always filled in.
		/// </summary>
		private static void ResolveTaskAppearanceFinal_StartEndIndicator(Task task, Infragistics.Win.AppStyling.RoleState state, bool enabled, ref AppearanceData defaultAppearance)
		{
			defaultAppearance.BackColor = Project2010Colors.EndpointIndicatorBackColorDark;
			defaultAppearance.BackColor2 = Project2010Colors.EndpointIndicatorBackColorLight;
			defaultAppearance.BorderColor = Project2010Colors.EndpointIndicatorBorderColor;
			defaultAppearance.BackGradientStyle = GradientStyle.DiagonalForward;

			if (!enabled)
				defaultAppearance.BorderColor = Project2010Colors.DisabledBorderColor;

			defaultAppearance.BackColorDisabled = Project2010Colors.DisabledBackColor;
			defaultAppearance.BackColorDisabled2 = Project2010Colors.DisabledBackColor2;
		}

		/// <summary>
		/// Same structure as the start and end indicator, using the milestone colors.
		/// </summary>
		private static void ResolveTaskAppearanceFinal_MilestoneIndicator(Task task, Infragistics.Win.AppStyling.RoleState state, bool enabled, ref AppearanceData defaultAppearance)
		{
			defaultAppearance.BackColor = Project2010Colors.MilestoneIndicatorBackColorDark;
			defaultAppearance.BackColor2 = Project2010Colors.MilestoneIndicatorBackColorLight;
			defaultAppearance.BorderColor = Project2010Colors.MilestoneIndicatorBorderColor;

			defaultAppearance.BackGradientStyle = GradientStyle.DiagonalForward;

			if (!enabled)
				defaultAppearance.BorderColor = Project2010Colors.DisabledBorderColor;

			defaultAppearance.BackColorDisabled = Project2010Colors.DisabledBackColor;
			defaultAppearance.BackColorDisabled2 = Project2010Colors.DisabledBackColor2;
		}

		private static void ResolveTaskAppearanceFinal_DeadlineIndicator(Task task, Infragistics.Win.AppStyling.RoleState state, bool enabled, ref AppearanceData defaultAppearance)
		{
			defaultAppearance.BackColor = Project2010Colors.DeadlineIndicatorBackColor;

			// A deadline counts as missed only when it was explicitly set and falls before the
			// task's end. Example: a deadline on the 5th and an end on the 7th give a red border,
			// while a disabled task gets the disabled border either way.
			bool isInvalidDeadline = task != null && task.ShouldSerializeDeadline() && task.Deadline < task.EndDateTime;

			defaultAppearance.BorderColor = !enabled ? Project2010Colors.DisabledBorderColor
				: isInvalidDeadline ? Color.Red : Project2010Colors.DeadlineIndicatorBorderColor;
		}

		/// <summary>
		/// Same structure as the other indicators, using the percent-complete gradient and border
		/// colors.
		/// </summary>
		private static void ResolveTaskAppearanceFinal_PercentCompleteBar(Task task, Infragistics.Win.AppStyling.RoleState state, bool enabled, ref AppearanceData defaultAppearance)
		{
			defaultAppearance.BackColor = Project2010Colors.PercentCompleteBarGradientDark;
			defaultAppearance.BackColor2 = Project2010Colors.PercentCompleteBarGradientLight;
			defaultAppearance.BorderColor = Project2010Colors.PercentCompleteBarBorderColor;

			defaultAppearance.BackGradientStyle = GradientStyle.DiagonalForward;

			if (!enabled)
				defaultAppearance.BorderColor = Project2010Colors.DisabledBorderColor;

			defaultAppearance.BackColorDisabled = Project2010Colors.DisabledBackColor;
			defaultAppearance.BackColorDisabled2 = Project2010Colors.DisabledBackColor2;
		}

		private static void ResolveTaskAppearanceFinal_TaskBar(Task task, Infragistics.Win.AppStyling.RoleState state, bool enabled, ref AppearanceData defaultAppearance)
		{
			// A null task is treated as a normal task. Summary tasks get their own gradient and a
			// black border.
			bool isSummary = task != null && task.IsSummary;
			// Summary tasks get their own gradient colors and a black border; any other task,
			// including a null one, uses the task-bar colors.
			Color backDark = isSummary ? Project2010Colors.SummaryBarBackColorGradientDark : Project2010Colors.TaskBarBackColorGradientDark;
			Color backLight = isSummary ? Project2010Colors.SummaryBarBackColorGradientLight : Project2010Colors.TaskBarBackColorGradientLight;
			Color border = isSummary ? Color.Black : Project2010Colors.TaskBarBorderColor;

			defaultAppearance.BackColor = backDark;
			defaultAppearance.BackColor2 = backLight;
			defaultAppearance.BorderColor = border;
			// A disabled bar switches to a vertical gradient and the disabled border color.
			defaultAppearance.BackGradientStyle = enabled ? GradientStyle.DiagonalForward : GradientStyle.Vertical;

			if (!enabled)
				defaultAppearance.BorderColor = Project2010Colors.DisabledBorderColor;

			defaultAppearance.BackColorDisabled = Project2010Colors.DisabledBackColor;
			defaultAppearance.BackColorDisabled2 = Project2010Colors.DisabledBackColor2;
		}

		/// <summary>
		/// Maps a styling role back to the task element it decorates. Summary and milestone
		/// variants collapse to one element, and roles with no entry here, such as the bar-text
		/// roles, return null.
		/// </summary>
		internal TaskElement? ElementFromUIRole(GanttViewApplicationStylingRole roleId)
		{
			switch (roleId)
			{
				case GanttViewApplicationStylingRole.GanttViewTaskBarElement:
				case GanttViewApplicationStylingRole.GanttViewSummaryTaskBarElement:
					return TaskElement.TaskBar;
				case GanttViewApplicationStylingRole.GanttViewTaskDeadlineIndicator:
				case GanttViewApplicationStylingRole.GanttViewSummaryTaskDeadlineIndicator:
				case GanttViewApplicationStylingRole.GanttViewMilestoneTaskDeadlineIndicator:
					return TaskElement.DeadlineIndicator;
				case GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowLeft:
					return TaskElement.LinkArrowLeft;
				case GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowRight:
					return TaskElement.LinkArrowRight;
				case GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkLine:
					return TaskElement.LinkLine;
				case GanttViewApplicationStylingRole.GanttViewTaskEndIndicator:
				case GanttViewApplicationStylingRole.GanttViewSummaryTaskEndIndicator:
					return TaskElement.EndIndicator;
				case GanttViewApplicationStylingRole.GanttViewTaskMilestoneIndicator:
					return TaskElement.MilestoneIndicator;
				case GanttViewApplicationStylingRole.GanttViewTaskStartIndicator:
				case GanttViewApplicationStylingRole.GanttViewSummaryTaskStartIndicator:
					return TaskElement.StartIndicator;
				case GanttViewApplicationStylingRole.GanttViewTaskPercentCompleteBar:
				case GanttViewApplicationStylingRole.GanttViewSummaryTaskPercentCompleteBar:
					return TaskElement.PercentCompleteBar;
			}

			return null;
		}

		/// <summary>
		/// Helper method for getting the ApplicationRoleId from a task element.
		/// </summary>
		/// <param name="element">The <see cref="TaskElement" /> that is being drawn.</param>
		/// <returns>The appropriate <see cref="GanttViewApplicationStylingRole" />.</returns>
		internal static GanttViewApplicationStylingRole? RoleIdFromElement(TaskElement element) 
		{
			return RoleIdFromElement(element, false, false);
		}

		/// <summary>
		/// isSummary is checked before isMilestone, so a summary that is also a milestone gets the
		/// summary role. Link elements and MilestoneIndicator ignore both flags, and an element not
		/// listed returns null.
		/// </summary>
		internal static GanttViewApplicationStylingRole? RoleIdFromElement(TaskElement element, bool isSummary, bool isMilestone) 
		{
			switch (element)
			{
				case TaskElement.TaskBar:
					return isSummary ? GanttViewApplicationStylingRole.GanttViewSummaryTaskBarElement : GanttViewApplicationStylingRole.GanttViewTaskBarElement;
				case TaskElement.DeadlineIndicator:
					return isSummary ? GanttViewApplicationStylingRole.GanttViewSummaryTaskDeadlineIndicator :
												isMilestone ? GanttViewApplicationStylingRole.GanttViewMilestoneTaskDeadlineIndicator :
												GanttViewApplicationStylingRole.GanttViewTaskDeadlineIndicator;
				case TaskElement.LinkArrowLeft:
					return GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowLeft;
				case TaskElement.LinkArrowRight:
					return GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowRight;
				case TaskElement.LinkLine:
					return GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkLine;
				case TaskElement.EndIndicator:
					return isSummary ? GanttViewApplicationStylingRole.GanttViewSummaryTaskEndIndicator : GanttViewApplicationStylingRole.GanttViewTaskEndIndicator;
				case TaskElement.MilestoneIndicator:
					return GanttViewApplicationStylingRole.GanttViewTaskMilestoneIndicator;
				case TaskElement.StartIndicator:
					return isSummary ? GanttViewApplicationStylingRole.GanttViewSummaryTaskStartIndicator : GanttViewApplicationStylingRole.GanttViewTaskStartIndicator;
				case TaskElement.PercentCompleteBar:
					return isSummary ? GanttViewApplicationStylingRole.GanttViewSummaryTaskPercentCompleteBar : GanttViewApplicationStylingRole.GanttViewTaskPercentCompleteBar;
				case TaskElement.BarTextLeft:
				case TaskElement.BarTextRight:
				case TaskElement.BarTextInside:
					return isSummary ? GanttViewApplicationStylingRole.GanttViewSummaryTaskBarText : isMilestone ? GanttViewApplicationStylingRole.GanttViewMilestoneTaskBarText : GanttViewApplicationStylingRole.GanttViewTaskBarText;
			}

			return null;
		}

		/// <summary>
		/// Only per-task TimelineSettings that were explicitly set are consulted; otherwise the
		/// null settings lead to a null appearance. The task must not be null here.
		/// </summary>
		public static AppearanceBase GetAppearance(Task task, TaskElement element, bool isSummary, bool isMilestone)
		{
			var ts = task.ShouldSerializeTimelineSettings() ? task.TimelineSettings : null;
			return GetAppearance(ts, element, isSummary, isMilestone);
		}

		public static AppearanceBase GetAppearance(UltraGanttView control, TaskElement element, bool isSummary, bool isMilestone)
		{
			// The control's TimelineSettings are used whether or not they were explicitly set.
			var ts = control.TimelineSettings;
			return GetAppearance(ts, element, isSummary, isMilestone);
		}

		public static AppearanceBase GetAppearance(TimelineSettings ts, TaskElement element, bool isSummary, bool isMilestone)
		{
			// Chooses one bar-settings object: summary settings for a summary, else milestone
			// settings for a milestone, else the normal bar settings, each only if explicitly set.
			// A summary milestone therefore uses the summary settings.
			Infragistics.Win.UltraWinSchedule.TaskUI.BarSettingsMilestone bs = null != ts
				? isSummary ? ts.ShouldSerializeBarSettingsSummary() ? ts.BarSettingsSummary : null
					: isMilestone ? ts.ShouldSerializeBarSettingsMilestone() ? ts.BarSettingsMilestone : null
						: ts.ShouldSerializeBarSettings() ? ts.BarSettings : null
				: null;

			return GetAppearance(bs, element, isSummary, isMilestone);
		}

		private static AppearanceBase GetAppearance(Infragistics.Win.UltraWinSchedule.TaskUI.BarSettingsMilestone ms, TaskElement element, bool isSummary, bool isMilestone)
		{
			// bs is null unless the settings object is a BarSettings, so start-indicator,
			// percent-complete and task-bar appearances come only from that type. Deadline, end or
			// milestone indicator and bar-text appearances are read from any BarSettingsMilestone.
			// Each appearance is returned only if it was explicitly set, and link elements fall
			// through to null.
			var bs = ms as Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings;
			switch (element)
			{
				case TaskElement.DeadlineIndicator:
					return null != ms ? ms.ShouldSerializeDeadlineIndicatorAppearance()
						? ms.DeadlineIndicatorAppearance : null
						: null;
				case TaskElement.StartIndicator:
					return null != bs ? bs.ShouldSerializeStartIndicatorAppearance()
						? bs.StartIndicatorAppearance : null
						: null;

				case TaskElement.PercentCompleteBar:
					return null != bs ? bs.ShouldSerializePercentCompleteBarAppearance()
						? bs.PercentCompleteBarAppearance : null
						: null;
				
				// The end indicator and the milestone indicator share EndIndicatorAppearance.
				case TaskElement.EndIndicator:
				case TaskElement.MilestoneIndicator:
					return null != ms ? ms.ShouldSerializeEndIndicatorAppearance()
						? ms.EndIndicatorAppearance : null
						: null;

				case TaskElement.BarTextLeft:
				case TaskElement.BarTextRight:
				case TaskElement.BarTextInside:
					// there was no object model to specify the appearance of the text so we 
					// should respect any ui roles for the text but then we need to provide 
					// an access point for the user to configure this.
					return null != ms ? ms.ShouldSerializeBarTextAppearance()
						? ms.BarTextAppearance : null
						: null;

				case TaskElement.TaskBar:
					return null != bs ? bs.ShouldSerializeBarAppearance()
						? bs.BarAppearance : null
						: null;
			}

			return null;
		}
		#endregion // Color Resolution
		#region Dispose

		/// <summary>
		/// Removes the Metrics handler added in the constructor. It then disposes the three cursors
		/// before closing and disposing the resource streams they were built from, nulling each
		/// field along the way.
		/// </summary>
		public override void Dispose()
		{
			this.control.Metrics.PropertyChanged -= this.OnControlPropertyChanged;
			if (this.percentCompleteCursor != null)
			{
				this.percentCompleteCursor.Dispose();
				this.percentCompleteCursor = null;
			}

			if (this.durationCursor != null)
			{
				this.durationCursor.Dispose();
				this.durationCursor = null;
			}

			if (this.moveCursor != null)
			{
				this.moveCursor.Dispose();
				this.moveCursor = null;
			}

			if (this.durationCursorStream != null)
			{
				this.durationCursorStream.Close();
				this.durationCursorStream.Dispose();
				this.durationCursorStream = null;
			}

			if (this.percentCompleteCursorStream != null)
			{
				this.percentCompleteCursorStream.Close();
                this.percentCompleteCursorStream.Dispose();
				this.percentCompleteCursorStream = null;
			}

			if (this.moveCursorStream != null)
			{
				this.moveCursorStream.Close();
                this.moveCursorStream.Dispose();
				this.moveCursorStream = null;
			}

			base.Dispose();
		}
		#endregion // Dispose

		#region MeasureBarText
		// a composite key with the text and task since the appearance can 
		// vary depending upon other flags such as the hierarchy. we don't 
		// really care about the text appearance since we can modify the 
		// font of the app role. note: any changes to the control that would 
		// cause us to invalidate the cache should be hooked up to blow away 
		// this cache including mapper views.
		//
		Dictionary<Task, TaskBarTextMeasurementInfo> cachedBarTextMeasurements;

		/// <summary>
		/// For internal use only.
		/// </summary>
		internal Size MeasureBarText(Task task, TaskElement element, string text)
		{
			// The cache is keyed by task alone. Each entry also stores the text it measured and is
			// used only while that text matches the new text exactly under an invariant-culture
			// comparison.
			if (null == this.cachedBarTextMeasurements)
				this.cachedBarTextMeasurements = new Dictionary<Task, TaskBarTextMeasurementInfo>();

			var cachedInfo = null as TaskBarTextMeasurementInfo;

			if (this.cachedBarTextMeasurements.TryGetValue(task, out cachedInfo))
			{
				// the key is a combination of the text and the task and if the text 
				// has changed, then we don't want the measurement info associated with 
				// the old text any more.
				//
				if (string.Equals(cachedInfo.Text, text, StringComparison.InvariantCulture))
					return cachedInfo.Size;

				// if the text no longer is the same, then remove it from the cache and 
				// recalculate it as if it weren't there.
				//
				this.cachedBarTextMeasurements.Remove(task);
			}

			var textAppearance = new AppearanceData();

			// Only image and font properties are requested, and ResolveTaskAppearance runs in
			// measurement mode.
			var requestedPropsForTextAppearance = AppearancePropFlags.Image | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontName | AppearancePropFlags.FontSize;

			this.ResolveTaskAppearance(task, element, RoleState.Normal, ref textAppearance, ref requestedPropsForTextAppearance, true);

			// The measured size is cached together with its text, so a later call with the same
			// task and text returns it without resolving appearances again.
			var size = TimelineMetricsBase.MeasureString(this.control, text, textAppearance, true);

			// Any stale entry for this task was removed above, so Add never meets an existing key,
			// which Dictionary.Add would reject with an exception.
			this.cachedBarTextMeasurements.Add(task, new TaskBarTextMeasurementInfo(text, size));

			return size;
		}

		/// <summary>
		/// Any Metrics property change discards every cached measurement; the next MeasureBarText
		/// call for each task resolves and measures again.
		/// </summary>
		private void OnControlPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (null != this.cachedBarTextMeasurements)
				this.cachedBarTextMeasurements.Clear();
		}

		/// <summary>
		/// Pairs measured text with its size so MeasureBarText can tell whether a cached entry
		/// still matches the text being measured.
		/// </summary>
		internal class TaskBarTextMeasurementInfo
		{
			public string Text = string.Empty;
			public Size Size = Size.Empty;

			public TaskBarTextMeasurementInfo(string text, Size size)
			{
				this.Text = text;
				this.Size = size;
			}
		}
		#endregion // MeasureBarText
	}
}
