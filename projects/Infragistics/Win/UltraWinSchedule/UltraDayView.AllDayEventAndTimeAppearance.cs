/*
 * Resolves how parts of the day view are drawn: all-day events (appointments and holidays), the
 * all-day event area, and the hour, minute and time zone labels. Each resolver fills an
 * AppearanceData for the properties flagged in requestedProps. The styling role's resolution order
 * decides whether application style settings are applied before and/or after the control's own
 * appearance objects. Then come state-specific sources, hard-coded defaults chosen by the resolved
 * view style, and usually ResolveControlAppearanceHelper as the control-wide fallback. Where this
 * code sets a value, it also clears that bit in requestedProps, so earlier steps take precedence
 * and later ones only fill what is still requested.
 */
using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraDayView : ControlWithActivityBase, IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
		#region Constants

		// Appearance properties that the all-day event area never resolves.
		private const AppearancePropFlags AllDayEventAreaExcludedProps = (AppearancePropFlags)0x3E00008L;

		// Appearance properties that are dropped once the all-day event area backcolor is resolved.
		private const AppearancePropFlags AllDayEventAreaStrippedPropA = (AppearancePropFlags)0x1000L;
		/// <summary>
		/// Handled together with the previous flag in both all-day area resolvers: each is tested
		/// and cleared separately, just before the control-level fallback.
		/// </summary>
		private const AppearancePropFlags AllDayEventAreaStrippedPropB = (AppearancePropFlags)0x800000000L;

		#endregion //Constants

		#region ResolveAllDayEventAppearance
		/// <summary>
		/// allDayEvent is tested as an Appointment, then as a Holiday, and each kind has its own
		/// chain of sources. Any other object skips straight to the defaults. excludedProps is
		/// applied only after the per-item sources, so an excluded property can still come from the
		/// event itself but never from the defaults or the control-wide fallback.
		/// </summary>
		internal void ResolveAllDayEventAppearance(object allDayEvent, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool includeEditAppearance, ref AppearancePropFlags excludedProps)
		{
			// With no styling role, both style passes are skipped and only the control's own
			// appearance objects are used, because useControlInfo stays true.
			UltraDayViewRole role = base.ComponentRole as UltraDayViewRole;
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;

			if (role != null)
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;
			}

			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			IEmbeddableEditorOwner editorOwner = this;
			Appointment appointment = allDayEvent as Appointment;
			Holiday holiday = allDayEvent as Holiday;
			bool isSelected = (appointment != null && appointment.IsSelected) || (holiday != null && holiday.IsSelected);
			// Edit mode exists only for appointments, so a holiday is never resolved in the
			// EditMode state.
			bool isInEditMode = appointment != null && editorOwner.IsActivityInEditMode(appointment);

			if (appointment != null)
			{
				uiRole = role != null ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAllDayEvent) : null;

				if (includeEditAppearance)
				{
					if (isInEditMode)
					{
						// These two alignments are set before any source is consulted, and
						// HasPropertyBeenSet is not checked. For example, a request for TextHAlign
						// and TextVAlign during editing always yields Left and Middle, and no
						// style or appearance can change them.
						if ((requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign)
						{
							appearance.TextHAlign = HAlign.Left;
							requestedProps &= ~AppearancePropFlags.TextHAlign;
						}

						if ((requestedProps & AppearancePropFlags.TextVAlign) == AppearancePropFlags.TextVAlign)
						{
							appearance.TextVAlign = VAlign.Middle;
							requestedProps &= ~AppearancePropFlags.TextVAlign;
						}

						// EditMode styling and EditAppearance rank above every selected and normal
						// source that follows.
						roleState = RoleState.EditMode;

						if (useStyleBefore)
							ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

						if (useControlInfo && this.HasEditAppearance)
							this.EditAppearance.MergeData(ref appearance, ref requestedProps);

						if (useStyleAfter)
							ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);
					}
				}

				if (isSelected)
				{
					roleState = RoleState.Selected;

					if (useStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

					if (useControlInfo && calendarLook.HasSelectedAppointmentAppearance)
						calendarLook.SelectedAppointmentAppearance.MergeData(ref appearance, ref requestedProps);

					if (useStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

					// Selection fallback back color: under the Office2003 and VisualStudio2005
					// styles it is Control, under other styles White, and in edit mode Window. The
					// bit is cleared here, before the appointment's own appearance is merged, so a
					// selected appointment never shows its own BackColor unless an earlier source
					// supplied it.
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						if (!isInEditMode)
						{
							if (viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005)
								appearance.BackColor = SystemColors.Control;
							else
								appearance.BackColor = Color.White;
						}
						else
						{
							appearance.BackColor = SystemColors.Window;
						}

						requestedProps &= ~AppearancePropFlags.BackColor;
					}
				}

				// The appointment's own appearance ranks above the look's AllDayEventAppearance,
				// which in turn ranks above normal-state styling and the shared
				// AppointmentAppearance.
				if (useControlInfo && appointment.HasAppearance)
					appointment.ResolveAppearance(ref appearance, ref requestedProps);

				if (useControlInfo && calendarLook.HasAllDayEventAppearance)
					calendarLook.AllDayEventAppearance.MergeData(ref appearance, ref requestedProps);

				roleState = RoleState.Normal;

				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

				if (useControlInfo && calendarLook.HasAppointmentAppearance)
					calendarLook.AppointmentAppearance.MergeData(ref appearance, ref requestedProps);

				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);
			}
			else if (holiday != null)
			{
				// Holidays use the holiday styling role and have no edit-mode layer. Otherwise
				// they mirror the appointment chain, with holiday-specific appearances.
				uiRole = role != null ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleHoliday) : null;

				if (isSelected)
				{
					roleState = RoleState.Selected;

					if (useStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

					if (useControlInfo && this.CalendarLook.HasSelectedHolidayAppearance)
						calendarLook.SelectedHolidayAppearance.MergeData(ref appearance, ref requestedProps);

					if (useStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

					// Unlike the appointment case, there is no edit-mode branch here. The color
					// depends only on the view style.
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						if (viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005)
							appearance.BackColor = SystemColors.Control;
						else
							appearance.BackColor = Color.White;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}
				}

				if (useControlInfo && holiday.HasAppearance)
					holiday.Appearance.MergeData(ref appearance, ref requestedProps);

				roleState = RoleState.Normal;

				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

				if (useControlInfo && calendarLook.HasHolidayAppearance)
					calendarLook.HolidayAppearance.MergeData(ref appearance, ref requestedProps);

				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);
			}

			// From this point the excluded properties are no longer requested, so none of the
			// defaults below can fill them.
			requestedProps &= ~excludedProps;

			// One defaults instance is reused across up to three merges. Values left in it from an
			// earlier merge are harmless only if that merge already cleared their bits.
			AppearanceData defaults = new AppearanceData();
			bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;

			if (isOffice2007)
			{
				// A per-owner color scheme is used only when the view groups by owner and the item
				// is an appointment. Otherwise the collection's default scheme applies.
				Owner owner = appointment != null && this.GroupingStyle != DayViewGroupingStyle.NoGrouping ? appointment.Owner : null;
				Outlook2007ColorSchemeCollection colorSchemes = calendarLook.Outlook2007ColorSchemes;
				Outlook2007ColorScheme colorScheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(colorSchemes) : colorSchemes.DefaultScheme;

				if (appointment != null)
				{
					defaults.BackColor = colorScheme.AppointmentBackColor;
					defaults.BackColor2 = colorScheme.AppointmentBackColor2;
					// A selected item gets a black border in place of the scheme's border color.
					defaults.BorderColor = isSelected ? Color.Black : colorScheme.AppointmentBorderColor;
				}
				else
				{
					defaults.BackColor = colorScheme.HolidayBackColor;
					defaults.BackColor2 = colorScheme.HolidayBackColor2;
					defaults.BorderColor = isSelected ? Color.Black : colorScheme.HolidayBorderColor;
				}

				// The gradient is turned off while editing or when the system is in high-contrast
				// mode. Otherwise the two scheme back colors are blended vertically.
				defaults.BackGradientStyle = isInEditMode || Utilities.IsHighContrast ? GradientStyle.None : GradientStyle.Vertical;
				defaults.FontData.Bold = DefaultableBoolean.True;
				AppearanceData.Merge(ref appearance, ref defaults, ref requestedProps);
			}

			// These back colors are the reverse of the selection fallback. For example, an
			// unselected appointment under Office2003 gets White here, while a selected one got
			// Control above. Under Office2007 this merge only fills what the scheme merge left
			// requested.
			if (viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005)
				defaults.BackColor = Color.White;
			else
				defaults.BackColor = SystemColors.Control;

			defaults.BorderColor = SystemColors.WindowFrame;
			defaults.TextHAlign = HAlign.Center;
			defaults.TextVAlign = VAlign.Middle;
			defaults.ImageHAlign = HAlign.Left;
			defaults.ImageVAlign = VAlign.Top;
			AppearanceData.Merge(ref appearance, ref defaults, ref requestedProps);

			// The control-wide fallback runs between the two default merges. It can supply fore
			// color and font, but it cannot override the back color, border or alignment defaults
			// already merged above.
			this.ResolveControlAppearanceHelper(ref appearance, ref requestedProps, role);

			// The font defaults come from constants on the all-day event element. Both alpha
			// values default to opaque.
			defaults.ForeColor = SystemColors.WindowText;
			defaults.FontData.Name = Infragistics.Win.UltraWinSchedule.DayView.AllDayEventUIElement.FONT_NAME;
			defaults.FontData.SizeInPoints = Infragistics.Win.UltraWinSchedule.DayView.AllDayEventUIElement.FONT_SIZE;
			defaults.BackColorAlpha = Alpha.Opaque;
			defaults.ForegroundAlpha = Alpha.Opaque;
			AppearanceData.Merge(ref appearance, ref defaults, ref requestedProps);
		}
		#endregion //ResolveAllDayEventAppearance

		#region ResolveAllDayEventAreaAppearance
		/// <summary>
		/// Resolves the area as unselected and with the hard-coded fallbacks.
		/// </summary>
		internal void ResolveAllDayEventAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAllDayEventAreaAppearance(ref appearance, ref requestedProps, false, true);
		}

		/// <summary>
		/// With isSelected true, the selected visible day appearance stands in for the area
		/// appearance. resolveWithUltimateDefaults false stops after the styling and appearance
		/// sources, so a caller can add its own colors before any hard-coded fallback.
		/// </summary>
		internal void ResolveAllDayEventAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isSelected, bool resolveWithUltimateDefaults)
		{
			UltraDayViewRole role = base.ComponentRole as UltraDayViewRole;
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;

			if (role != null)
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;
				uiRole = role.GetRole(DayViewApplicationStylingRole.DayViewAllDayEventArea);
			}

			// Stripping happens before any source is read, so neither styling nor appearance
			// objects can supply these properties for the area.
			requestedProps &= ~AllDayEventAreaExcludedProps;

			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			if (useControlInfo)
			{
				// This is a choice, not a layering. If the area is selected and a selected
				// appearance exists, AllDayEventAreaAppearance is skipped entirely. If the area is
				// selected but no selected appearance exists, the area appearance is used.
				if (isSelected && this.HasSelectedVisibleDayAppearance)
					this.SelectedVisibleDayAppearance.MergeData(ref appearance, ref requestedProps);
				else if (this.HasAllDayEventAreaAppearance)
					this.AllDayEventAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			// The method returns early once nothing is left to resolve, or when the caller asked
			// to stop before the defaults. In that case the remaining bits stay set for the
			// caller.
			if (requestedProps == 0 || !resolveWithUltimateDefaults)
				return;

			ViewStyle viewStyle = this.ViewStyleResolved;
			bool isOffice2003 = viewStyle == ViewStyle.Office2003;
			bool isVisualStudio2005 = viewStyle == ViewStyle.VisualStudio2005;

			AppearancePropFlags flag = AppearancePropFlags.BackColor;
			// The back color is the toolbox header color under VisualStudio2005. Every other
			// style, Office2003 included, gets ControlDark.
			if ((requestedProps & flag) == flag && !appearance.HasPropertyBeenSet(flag))
			{
				if (isVisualStudio2005)
					appearance.BackColor = VisualStudio2005ColorTable.Colors.ToolboxGroupHeaderBackColor;
				else
					appearance.BackColor = SystemColors.ControlDark;

				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BorderColor;
			if ((requestedProps & flag) == flag && !appearance.HasPropertyBeenSet(flag))
			{
				// The border is WindowText under Office2003 and VisualStudio2005, and
				// ControlDarkDark otherwise.
				if (isOffice2003 || isVisualStudio2005)
					appearance.BorderColor = SystemColors.WindowText;
				else
					appearance.BorderColor = SystemColors.ControlDarkDark;

				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BackColorAlpha;
			if ((requestedProps & flag) == flag && !appearance.HasPropertyBeenSet(flag))
			{
				appearance.BackColorAlpha = Alpha.Opaque;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BackGradientStyle;
			if ((requestedProps & flag) == flag && !appearance.HasPropertyBeenSet(flag))
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~flag;
			}

			// These bits are dropped just before the control-wide fallback, so the control's
			// appearance cannot supply them either.
			if ((requestedProps & AllDayEventAreaStrippedPropA) != 0)
				requestedProps &= ~AllDayEventAreaStrippedPropA;

			if ((requestedProps & AllDayEventAreaStrippedPropB) != 0)
				requestedProps &= ~AllDayEventAreaStrippedPropB;

			this.ResolveControlAppearanceHelper(ref appearance, ref requestedProps, role);
		}

		/// <summary>
		/// Resolves one day's slice of the all-day area for a given owner. Under Office2007, colors
		/// come from the owner's color scheme. Otherwise the result depends on whether the day is
		/// selected.
		/// </summary>
		internal void ResolveAllDayEventAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, DateTime date, Owner owner, bool isSelected)
		{
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			bool isOffice2007 = viewStyle == ViewStyle.Office2007;
			// This is an exact DateTime comparison, so only a midnight value of today's date
			// counts as today.
			bool isToday = date == DateTime.Today;
			Outlook2007ColorSchemeCollection colorSchemes = calendarLook.Outlook2007ColorSchemes;
			// A scheme is looked up only for Office2007. In the other branches colorScheme stays
			// null.
			Outlook2007ColorScheme colorScheme = isOffice2007
				? (owner != null ? owner.GetResolvedOutlook2007ColorScheme(colorSchemes) : colorSchemes.DefaultScheme)
				: null;

			if (isOffice2007)
			{
				// Styling and appearance sources run first, without hard-coded fallbacks. The
				// scheme colors then fill the back color and border. Nothing else is resolved on
				// this path, so other requested bits are returned still set.
				this.ResolveAllDayEventAreaAppearance(ref appearance, ref requestedProps, isSelected, false);

				if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					appearance.BackColor = isSelected ? colorScheme.SelectedAllDayEventAreaBackColor : colorScheme.AllDayEventAreaBackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					// The border is drawn in the scheme's current-day color only when date equals
					// today.
					appearance.BorderColor = isToday ? colorScheme.CurrentDayBorderColor : colorScheme.DayBorderColor;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
			else if (isSelected)
			{
				// Outside Office2007, a selected day merges the selected visible day appearance
				// directly, with no styling role and no area appearance.
				if (this.HasSelectedVisibleDayAppearance)
					this.SelectedVisibleDayAppearance.MergeData(ref appearance, ref requestedProps);

				if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					// isOffice2007 is always false in this branch, so the value assigned is White.
					appearance.BackColor = isOffice2007 ? colorScheme.SelectedAllDayEventAreaBackColor : Color.White;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				// The gradient is set to None whenever no source has set it, whether or not it was
				// requested.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ((requestedProps & AllDayEventAreaStrippedPropA) != 0)
					requestedProps &= ~AllDayEventAreaStrippedPropA;

				if ((requestedProps & AllDayEventAreaStrippedPropB) != 0)
					requestedProps &= ~AllDayEventAreaStrippedPropB;

				// Here the fallback is the control's own Appearance rather than
				// ResolveControlAppearanceHelper.
				if (this.HasAppearance)
					this.Appearance.MergeData(ref appearance, ref requestedProps);
			}
			else if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion //ResolveAllDayEventAreaAppearance

		#region ResolveHourElementAppearance
		/// <summary>
		/// Hour labels allow the large font by default.
		/// </summary>
		internal void ResolveHourElementAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveHourElementAppearance(ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// Hour labels take their styling from the time slot descriptor role and the
		/// TimeSlotDescriptorAppearance. Font defaults then come from the hour element, and the
		/// control-wide fallback comes last.
		/// </summary>
		internal void ResolveHourElementAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool allowLargeFont)
		{
			UltraDayViewRole role = base.ComponentRole as UltraDayViewRole;
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;

			if (role != null)
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;
				uiRole = role.GetRole(DayViewApplicationStylingRole.DayViewTimeSlotDescriptor);
			}

			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			if (useControlInfo && this.HasTimeSlotDescriptorAppearance)
				this.TimeSlotDescriptorAppearance.MergeData(ref appearance, ref requestedProps);

			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			// The large font is used only when the caller allows it and UseLargeFontOnHourElement
			// is set. For example, with allowLargeFont false the small font defaults apply
			// whatever the property says.
			bool useLargeFont = allowLargeFont && this.UseLargeFontOnHourElement;
			Infragistics.Win.UltraWinSchedule.DayView.HourUIElement.SetFontAppearanceDefaults(useLargeFont, ref appearance, ref requestedProps);

			this.ResolveControlAppearanceHelper(ref appearance, ref requestedProps, role);
		}
		#endregion //ResolveHourElementAppearance

		#region ResolveMinuteElementAppearance
		/// <summary>
		/// Minute labels use the same sources as hour labels, but always with the small font
		/// defaults.
		/// </summary>
		internal void ResolveMinuteElementAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDayViewRole role = base.ComponentRole as UltraDayViewRole;
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;

			if (role != null)
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;
				uiRole = role.GetRole(DayViewApplicationStylingRole.DayViewTimeSlotDescriptor);
			}

			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			if (useControlInfo && this.HasTimeSlotDescriptorAppearance)
				this.TimeSlotDescriptorAppearance.MergeData(ref appearance, ref requestedProps);

			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			Infragistics.Win.UltraWinSchedule.DayView.HourUIElement.SetFontAppearanceDefaults(false, ref appearance, ref requestedProps);

			this.ResolveControlAppearanceHelper(ref appearance, ref requestedProps, role);
		}
		#endregion //ResolveMinuteElementAppearance

		#region ResolveTimeZoneLabelElementAppearance
		/// <summary>
		/// Time zone labels share the descriptor sources and small font of the minute labels. They
		/// also default to left and bottom alignment and to character trimming.
		/// </summary>
		internal void ResolveTimeZoneLabelElementAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDayViewRole role = base.ComponentRole as UltraDayViewRole;
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;

			if (role != null)
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;
				uiRole = role.GetRole(DayViewApplicationStylingRole.DayViewTimeSlotDescriptor);
			}

			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			if (useControlInfo && this.HasTimeSlotDescriptorAppearance)
				this.TimeSlotDescriptorAppearance.MergeData(ref appearance, ref requestedProps);

			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			Infragistics.Win.UltraWinSchedule.DayView.HourUIElement.SetFontAppearanceDefaults(false, ref appearance, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Bottom;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextTrimming) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming))
			{
				appearance.TextTrimming = TextTrimming.Character;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}

			// Under Office2007, the control-wide fallback runs before the scheme fore color. So a
			// ForeColor from the control's appearance wins over the scheme color.
			this.ResolveControlAppearanceHelper(ref appearance, ref requestedProps, role);

			bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;
			Outlook2007ColorScheme colorScheme = isOffice2007 ? this.CalendarLook.Outlook2007ColorSchemes.DefaultScheme : null;

			// The fore color uses the default scheme's control border color. No owner is
			// considered for this label.
			if (isOffice2007 && (requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = colorScheme.ControlBorderColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion //ResolveTimeZoneLabelElementAppearance

		#region ResolveDayHeaderAppearance
		/// <summary>
		/// Resolves a day header with no owner and as not selected.
		/// </summary>
		internal void ResolveDayHeaderAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveDayHeaderAppearance(date, ref appearance, ref requestedProps, null, false);
		}
		#endregion //ResolveDayHeaderAppearance
	}
}
