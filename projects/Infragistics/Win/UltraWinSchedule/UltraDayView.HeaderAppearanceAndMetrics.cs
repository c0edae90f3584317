using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.CalendarSelectors;
using Infragistics.Win.UltraWinSchedule.DaySelectors;
using Infragistics.Win.UltraWinSchedule.PrintUtilities;
using Infragistics.Win.UltraWinSchedule.EventBroadcastSupport;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Printing;

using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Editors;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayView Class

	/// <summary>
	/// Displays the schedule for the UltraScheduleInfo with a day view. To display the schedule with the UltraDayView, an UltraScheduleInfo object must have been assigned to the UltraDayView's ScheduleInfo property. This class cannot be inherited.
	/// </summary>
	public partial class UltraDayView : ControlWithActivityBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
		#region Base Class Overrides

		#region ResolveDayHeaderAppearance

		/// <summary>
		/// Resolves the appearance of the header of the specified day.
		/// </summary>
		protected internal override void ResolveDayHeaderAppearance( DateTime date,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Owner owner, bool isHotTracking )
		{
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			// Office2003 and VisualStudio2005 are checked separately, and today's header gets
			// theme-based gradient defaults only under those two styles.
			bool isOffice2003Compat = viewStyle == ViewStyle.Office2003;
			bool isVS2005Compat = viewStyle == ViewStyle.VisualStudio2005;
			// Only the date part is compared, so any time of day on today's date counts as today.
			// ResolveDayAppearance compares the full value instead.
			bool isToday	= date.Date == DateTime.Today;
			bool isOffice2007 = viewStyle == ViewStyle.Office2007;

			UltraDayViewRole role = this.ComponentRole as UltraDayViewRole;
			// With no role these defaults apply: control-level appearances are merged and style
			// resolution is skipped. Passing a null uiRole to the style resolver is then never
			// reached.
			bool useStyleBefore = false;
			bool alwaysMergeOncontrolAppearance = true;
			bool useStyleAfter = false;
			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;
			if (role != null)
			{
				ResolutionOrderInfo ro = role.GetResolutionOrderInfo();
				useStyleBefore = ro.UseStyleBefore;
				alwaysMergeOncontrolAppearance = ro.UseControlInfo;
				useStyleAfter = ro.UseStyleAfter;
				// Today's header resolves against a separate styling role, so a style can tell it
				// apart from other day headers.
				uiRole = isToday
					? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDayHeader)
					: role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDayHeader);
			}

			// hot tracking portion
			if (isHotTracking)
			{
				// The hot-tracked pass runs before the normal pass. Anything it sets is already
				// marked as set, so the later normal-state merges cannot override it.
				roleState = RoleState.HotTracked;
				// Start by resolving to the DayHeader role before setting other properties.
				if (useStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

				if (alwaysMergeOncontrolAppearance && calendarLook.HasDayHeaderHotTrackingAppearance)
					calendarLook.DayHeaderHotTrackingAppearance.MergeData(ref appearance, ref requestedProps);

				// Resolve the role again to override any settings from the UltraCalendarLook to ensure the highest priority.
				if (useStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);
			}

			// The state is reset so the normal-state pass below resolves non-hot-tracked styling,
			// whether or not hot tracking ran.
			roleState = RoleState.Normal;

			// Start by resolving to the DayViewDayHeader/CurrentDayHeader role before setting other properties.
			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			if ( alwaysMergeOncontrolAppearance )
			{
				if ( isToday )
				{
					if ( calendarLook.HasTodayHeaderAppearance )
						calendarLook.TodayHeaderAppearance.MergeData( ref appearance, ref requestedProps );
				}
			}

			// Resolve the role again to override any settings from the UltraCalendarLook to ensure the highest priority.
			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			// Theme-based defaults for today's header apply only outside Office2007, under
			// Office2003 or VisualStudio2005, and only while themes are active. They fill only
			// BackColor, BackColor2 and BackGradientStyle left unset by earlier merges.
			if ( isToday )
			{
				if ( !isOffice2007 )
				{
					if ( isOffice2003Compat || isVS2005Compat )
					{
						if ( ThemesActive )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor  ) )
							{
								appearance.BackColor = isOffice2003Compat 
									? SystemColors.Control 
									: VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;

								// Clearing the flag marks the property as settled, so later merges
								// and defaults leave it alone.
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2  ) )
							{
								appearance.BackColor2 = isOffice2003Compat 
									? Outlook2003Colors.GetTodayHeaderBackColor2( SystemColors.Control ) 
									: VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;

								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								appearance.BackGradientStyle = GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}
				}
			}

			// lastly resolve to the Day appearance
			if ( alwaysMergeOncontrolAppearance && date != DateTime.MinValue )
				calendarLook.ResolveDayViewDayHeaderAppearance( date, ref appearance, ref requestedProps );

			// This reads this.CalendarLook again instead of the local calendarLook. Both refer to
			// the same property at this point.
			if ( alwaysMergeOncontrolAppearance && this.CalendarLook.HasDayHeaderAppearance )
				calendarLook.DayHeaderAppearance.MergeData( ref appearance, ref requestedProps );

			// darkenedProp is reused as a scratch mask, one property at a time. Each block fills a
			// property only when it was requested and nothing earlier set it.
			AppearancePropFlags darkenedProp = 0;
			if ( isOffice2007 )
			{
				// Office 2007 office style
				Outlook2007ColorSchemeCollection colorSchemes = calendarLook.Outlook2007ColorSchemes;
				// Under OwnerWithinDate the day header spans owners, so the default scheme is used
				// even when an owner is passed in.
				bool groupingStyleWithinOwner = this.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate;
				Outlook2007ColorScheme scheme = owner != null && !groupingStyleWithinOwner ?
					owner.GetResolvedOutlook2007ColorScheme( colorSchemes ) :
					colorSchemes.DefaultScheme;

				// The Office2007 defaults are built in a separate AppearanceData and merged. The
				// merge fills only still-requested properties, so anything resolved above takes
				// priority.
				AppearanceData appDataTmp = new AppearanceData( );

				ScheduleDrawUtility.SetDayHeaderAppearancePropertyDefaultValuesOffice2007( scheme,
					isToday, isHotTracking, ref appDataTmp );

				VisibleDay visibleDay = null != this.visibleDays ? this.visibleDays[date] : null;
				string headerText = null != visibleDay ? visibleDay.Text : string.Empty;
				string text = null != this.dayTextFormat ? this.dayTextFormat : string.Empty;
				// Bold is turned off whenever a day text format or a day-specific header text is
				// present. Otherwise the Office2007 defaults decide.
				if ( text.Length > 0 || headerText.Length > 0 )
				{
					appDataTmp.FontData.Bold = DefaultableBoolean.False;
				}

				AppearanceData.Merge( ref appearance, ref appDataTmp, ref requestedProps );
			}
			else
			{
				// Non-Office2007 styles get a flat control-colored or VS2005 toolbar-gradient
				// header, with a transparent back alpha.
				darkenedProp = AppearancePropFlags.BackColor;
				if ( ( requestedProps & darkenedProp ) == darkenedProp &&
					!appearance.HasPropertyBeenSet( darkenedProp ) )
				{
					appearance.BackColor = isVS2005Compat
						? VisualStudio2005ColorTable.Colors.ToolbarGradientLight
						: SystemColors.Control;

					requestedProps &= ~darkenedProp;
				}

				if ( isVS2005Compat )
				{
					darkenedProp = AppearancePropFlags.BackColor2;
					if ( ( requestedProps & darkenedProp ) == darkenedProp &&
						!appearance.HasPropertyBeenSet( darkenedProp ) )
					{
						appearance.BackColor2 = VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
						requestedProps &= ~darkenedProp;
					}
				}

				darkenedProp = AppearancePropFlags.BackColorAlpha;
				if ( ( requestedProps & darkenedProp ) == darkenedProp &&
					!appearance.HasPropertyBeenSet( darkenedProp ) )
				{
					appearance.BackColorAlpha = Alpha.Transparent;
					requestedProps &= ~darkenedProp;
				}

				darkenedProp = AppearancePropFlags.BackGradientStyle;
				if ( ( requestedProps & darkenedProp ) == darkenedProp &&
					!appearance.HasPropertyBeenSet( darkenedProp ) )
				{
					appearance.BackGradientStyle = isVS2005Compat ? GradientStyle.Vertical : GradientStyle.None;
					requestedProps &= ~darkenedProp;
				}

				// clear the border settings - we want the default option which is to draw all four sides
				if ( ( requestedProps & AppearancePropFlags.BorderAlpha ) != 0 )
					requestedProps &= ~AppearancePropFlags.BorderAlpha;
				if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 )
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			// Control-level appearance is merged here, after the header-specific defaults and
			// before the generic alignment, color and font fallbacks below.
			this.ResolveControlAppearanceHelper( ref appearance, ref requestedProps, role );

			// lastly everyone should be setting certain appearance defaults regardless
			// of what other sections of code are doing
			if ( alwaysMergeOncontrolAppearance )
			{
				// This reads the groupingStyle field directly. OwnerWithinDate makes date headers
				// bold by default. DateWithinOwner drops the FontBold request so that nothing
				// below or in the caller's defaults bolds it, because the owner header is bold
				// instead.
				if (groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
				{
					darkenedProp = AppearancePropFlags.FontBold;
					if (((requestedProps & darkenedProp) == darkenedProp) &&
						!appearance.HasPropertyBeenSet(darkenedProp))
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~darkenedProp;
					}
				}
				else if (groupingStyle == DayViewGroupingStyle.DateWithinOwner)
				{
					darkenedProp = AppearancePropFlags.FontBold;
					requestedProps &= ~darkenedProp;
				}
			}

			darkenedProp = AppearancePropFlags.TextHAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				// Office2007 puts the header text at the bottom left. Other styles center it.
				appearance.TextHAlign = isOffice2007 ? HAlign.Left : HAlign.Center;
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.TextVAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				appearance.TextVAlign = isOffice2007 ? VAlign.Bottom : VAlign.Middle;
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.ImageHAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.ImageVAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.ForeColor;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				// In high-contrast mode the header text uses HighlightText instead of ControlText.
				if (Utilities.IsHighContrast)
				{
					appearance.ForeColor = SystemColors.HighlightText;
				}
				else
				{
					appearance.ForeColor = SystemColors.ControlText;
				}
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.BorderColor;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				// The VS2005 color set  returns a light color for this property
				// which doesn't look good for the header
				//
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~darkenedProp;
			}

			// Makes sure that the OwnerHeader and the DayHeader use the same font family and size.
			// This will not overwrite a value set by the user or subscribing to the event though,
			// it will only apply a hard-coded value if nothing else is set first.
			AppearancePropFlags properAppearancePropFlags = AppearancePropFlags.FontName & requestedProps;
			if (properAppearancePropFlags != 0)
				if (!appearance.HasPropertyBeenSet(properAppearancePropFlags))
				{
					appearance.FontData.Name = DayHeaderUIElement.FONT_NAME;
					requestedProps &= ~properAppearancePropFlags;
				}

			properAppearancePropFlags = AppearancePropFlags.FontSize & requestedProps;
			if (properAppearancePropFlags != 0)
				if (!appearance.HasPropertyBeenSet(properAppearancePropFlags))
				{
					appearance.FontData.SizeInPoints = DayHeaderUIElement.FONT_SIZE;
					requestedProps &= ~properAppearancePropFlags;
				}
		}
		#endregion ResolveDayHeaderAppearance

		#region ResolveOwnerHeaderAppearance

		/// <summary>
		/// Resolves an owner header. The owner-header role, the owner and the look come first, then
		/// the day header role and appearance fill the remaining properties, then the Office2007
		/// and system defaults. Owner may be null, and the default scheme is used then.
		/// </summary>
		internal void ResolveOwnerHeaderAppearance(Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraCalendarLook calendarLook = this.CalendarLook;
			bool					isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;

			UltraDayViewRole			role = this.ComponentRole as UltraDayViewRole;
			bool						useStyleBefore = false;
			bool						alwaysMergeOncontrolAppearance = true;
			bool						useStyleAfter = false;
			UIRole			uiRole = null;
			RoleState			roleState = RoleState.Normal;

			if (role != null)
			{
				ResolutionOrderInfo ro = role.GetResolutionOrderInfo();
				useStyleBefore = ro.UseStyleBefore;
				alwaysMergeOncontrolAppearance = ro.UseControlInfo;
				useStyleAfter = ro.UseStyleAfter;

				// The day-header and owner-header role lookups below are also made only when
				// ComponentRole is an UltraDayViewRole.
				uiRole = role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader);
			}

			// Start by resolving to the owner header role before setting other properties.
			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			if (alwaysMergeOncontrolAppearance)
			{
				// The owner's own header appearance is merged before the look's
				// OwnerHeaderAppearance, so the per-owner setting takes priority.
				if (owner != null && owner.HasHeaderAppearance)
					owner.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

				if (calendarLook.HasOwnerHeaderAppearance)
					calendarLook.OwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Resolve the role again to override any settings from the UltraCalendarLook to ensure the highest priority.
			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			AppearancePropFlags darkenedProp = AppearancePropFlags.TextHAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.TextVAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.ImageHAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~darkenedProp;
			}

			darkenedProp = AppearancePropFlags.ImageVAlign;
			if ((requestedProps & darkenedProp) == darkenedProp &&
				!appearance.HasPropertyBeenSet(darkenedProp))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~darkenedProp;
			}

			// Bold defaults mirror the day header, with the rule reversed. DateWithinOwner bolds
			// owner headers. OwnerWithinDate drops the bold request. Office2007 sets bold by
			// active owner further below.
			if (alwaysMergeOncontrolAppearance && !isOffice2007)
			{
				// always draw the bold text if we're grouped by the Owner and are displaying the Owner headers
				if ( groupingStyle == DayViewGroupingStyle.DateWithinOwner)
				{
					darkenedProp = AppearancePropFlags.FontBold;
					if ( ( requestedProps & darkenedProp ) == darkenedProp &&
						!appearance.HasPropertyBeenSet( darkenedProp ) )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~darkenedProp;
					}
				}
				else if ( groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
				{
					darkenedProp = AppearancePropFlags.FontBold;
					requestedProps &= ~darkenedProp;
				}
			}

			// The remaining values are taken from the day header, without its image and border settings.
			uiRole = role != null ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDayHeader) : null;

			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			if (alwaysMergeOncontrolAppearance && calendarLook.HasDayHeaderAppearance)
			{
				// Image, background-image and border-alpha or 3D-base flags are removed before the
				// day header merge. They stay unresolved for the owner header instead of being
				// inherited from the day header.
				requestedProps &= ~(AppearancePropFlags.ImageHAlign
					| AppearancePropFlags.ImageVAlign
					| AppearancePropFlags.Image
					| AppearancePropFlags.ImageBackground
					| AppearancePropFlags.ImageBackgroundStyle
					| AppearancePropFlags.BorderAlpha
					| AppearancePropFlags.ImageBackgroundOrigin
					| AppearancePropFlags.BorderColor3DBase);

				calendarLook.DayHeaderAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Resolve the role again to override any settings from the UltraCalendarLook to ensure the highest priority.
			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appearance, ref requestedProps);

			uiRole = role != null ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader) : null;

			if (isOffice2007)
			{
				// -----------------------------------------------------------------------------------------
				//	Office 2007 style coloring
				//
				// Office 2007 style - the ActiveOwner gets a Bolded font
				AppearanceData appDataTmp = new AppearanceData( );

				UltraCalendarLook calLook = calendarLook;

				Outlook2007ColorSchemeCollection colorSchemes = calLook.Outlook2007ColorSchemes;

				Outlook2007ColorScheme scheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme( colorSchemes ) : colorSchemes.DefaultScheme;


				ScheduleDrawUtility.SetDayHeaderAppearancePropertyDefaultValuesOffice2007( scheme, false,
					false, ref appDataTmp );

				// Set the TextHAlign to Center
				appDataTmp.TextHAlign = HAlign.Center;


				// Under Office2007, only the active owner's header is bold. Any earlier bold
				// setting still wins, because the merge fills only unset properties.
				if ( this.ActiveOwner == owner )
				{
					appDataTmp.FontData.Bold = DefaultableBoolean.True;
				}
				else
				{
					appDataTmp.FontData.Bold = DefaultableBoolean.False;
				}

				AppearanceData.Merge( ref appearance, ref appDataTmp, ref requestedProps );
			}

			//  set the default opacity settings for admin headers
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// we want the default back alpha
			if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColorAlpha;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			// clear the border settings - we want the default option which is to draw all four sides
			if ((requestedProps & AppearancePropFlags.BorderAlpha) != 0)
				requestedProps &= ~AppearancePropFlags.BorderAlpha;
			if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;

			this.ResolveControlAppearanceHelper(ref appearance, ref requestedProps, role);

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			// Makes sure that the OwnerHeader and the DayHeader use the same font family and size.
			if ((requestedProps & AppearancePropFlags.FontName) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
			{
				appearance.FontData.Name = DayHeaderUIElement.FONT_NAME;
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ((requestedProps & AppearancePropFlags.FontSize) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
			{
				appearance.FontData.SizeInPoints = DayHeaderUIElement.FONT_SIZE;
				requestedProps &= ~AppearancePropFlags.FontSize;
			}
		}
		#endregion ResolveOwnerHeaderAppearance

		#region ResolveTimeSlotAppearance

		/// <summary>
		/// Resolves a time slot cell. Selected slots take the selected appearances and role state.
		/// Other slots take the working or non-working hour appearances. Owner-level settings rank
		/// above slot-level ones, which rank above control-level ones.
		/// </summary>
		internal void ResolveTimeSlotAppearance( TimeSlot timeSlot, DateTime date, Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// the date and time at which the time slot starts
			DateTime slotDateTime = date.Date;
			// The slot start is rebuilt from the given date plus the slot's time of day. For
			// example, a slot starting at 09:30 on a given date yields that date at 09:30, which
			// is then used for the selection test.
			slotDateTime = slotDateTime.AddMinutes( timeSlot.StartTime.TimeOfDay.TotalMinutes );

			bool isWorkingHour = this.IsTimeSlotInWorkingHour( timeSlot, owner, date );
			// When HideSelection is on, selected slots are drawn with their normal appearance.
			bool isSelected = this.IsDateTimeInSelectedTimeSlotRange( slotDateTime, owner ) && !this.HideSelection;

			UltraDayViewRole role = this.ComponentRole as UltraDayViewRole;
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool alwaysMergeOncontrolAppearance = true;
			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;

			if ( role != null )
			{
				ResolutionOrderInfo ro = role.GetResolutionOrderInfo();

				useStyleBefore = ro.UseStyleBefore;
				alwaysMergeOncontrolAppearance = ro.UseControlInfo;
				useStyleAfter = ro.UseStyleAfter;

				uiRole = isWorkingHour
					? role.GetRole( DayViewApplicationStylingRole.DayViewTimeSlotWorkingHour )
					: role.GetRole( DayViewApplicationStylingRole.DayViewTimeSlotNonWorkingHour );
			}

			// This is captured before any merge clears the flag. The defaults below need to know
			// whether BorderColor was originally requested, even if a merge already satisfied it.
			bool borderColorRequested = ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor;

			if ( isSelected )
			{
				if ( alwaysMergeOncontrolAppearance )
				{
					if ( owner != null && owner.HasSelectedTimeSlotAppearance )
						owner.SelectedTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );

					if ( timeSlot.HasSelectedAppearance )
						timeSlot.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
				}

				roleState = RoleState.Selected;

				if ( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appearance, ref requestedProps );

				if ( alwaysMergeOncontrolAppearance && this.HasSelectedTimeSlotAppearance )
					this.SelectedTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appearance, ref requestedProps );
			}
			else
			{
				if ( alwaysMergeOncontrolAppearance )
				{
					// When an owner is present, it resolves the working or non-working appearance
					// itself. The slot's own appearances are merged here only without an owner.
					if ( owner != null )
						owner.ResolveTimeSlotAppearance( timeSlot, date, isWorkingHour, ref appearance, ref requestedProps );
					else if ( isWorkingHour )
					{
						if ( timeSlot.HasWorkingHourAppearance )
							timeSlot.WorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
					}
					else if ( timeSlot.HasNonWorkingHourAppearance )
						timeSlot.NonWorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
				}

				roleState = RoleState.Normal;

				if ( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appearance, ref requestedProps );

				if ( alwaysMergeOncontrolAppearance )
				{
					if ( isWorkingHour )
					{
						if ( this.HasWorkingHourTimeSlotAppearance )
							this.WorkingHourTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
					}
					else if ( this.HasNonWorkingHourTimeSlotAppearance )
						this.NonWorkingHourTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appearance, ref requestedProps );
			}

			// BorderAlpha is never resolved for time slots, so the default border alpha applies.
			requestedProps &= ~AppearancePropFlags.BorderAlpha;

			TimeSlot.GetDefaultAppearancePropertyValues( this, ref appearance, ref requestedProps,
				borderColorRequested, isSelected, isWorkingHour, timeSlot, owner );

			this.ResolveControlAppearanceHelper( ref appearance, ref requestedProps, role );
		}
		#endregion ResolveTimeSlotAppearance

		#region ResolveDayAppearance

		/// <summary>
		/// Resolves a day cell. Only Office2007 adds scheme-based border defaults after the look
		/// and style resolution. Other styles return right after the look and styles are resolved.
		/// </summary>
		internal void ResolveDayAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, DateTime date, Owner owner )
		{
			// This compares the full DateTime, so a date with a time component never counts as
			// today here.
			bool isToday = (date == DateTime.Today);
			bool isOffice2007 = (this.ViewStyleResolved == ViewStyle.Office2007);

			UltraDayViewRole role = this.ComponentRole as UltraDayViewRole;

			bool useStyleBefore = false;
			bool alwaysMergeOncontrolAppearance = true;
			bool useStyleAfter = false;

			UIRole uiRole = null;
			RoleState roleState = RoleState.Normal;

			if ( role != null )
			{
				ResolutionOrderInfo ro = role.GetResolutionOrderInfo();

				useStyleBefore = ro.UseStyleBefore;
				alwaysMergeOncontrolAppearance = ro.UseControlInfo;
				useStyleAfter = ro.UseStyleAfter;

				uiRole = isToday
					? role.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDay )
					: role.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleDay );
			}

			// Start by resolving to the schedule day role before setting other properties.
			if ( useStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appearance, ref requestedProps );

			UltraCalendarLook calendarLook = this.CalendarLook;
			UltraCalendarInfo calInfo;

			if ( alwaysMergeOncontrolAppearance )
			{
				calInfo = this.CalendarInfo;

				// The UltraCalendarLook.ResolveDayAppearance will take care of
				// merging the day view day appearance - if necessary
				calendarLook.ResolveDayAppearance( role, date, ref appearance, ref requestedProps,
					// we pass in false for hastimezoneconstraint because for time based view times are the smallest increment
					false,
					// pass in the active day property
					calInfo.ActiveDay.Date.Date == date,
					// pass in false for disabled - time based cells are never disabled
					false,
					UltraScheduleControlBase.IsMonthAlternate( date ),
					// pass in the calendar info
					calInfo,
					false);
			}

			// Resolve the role again to override any settings from the UltraCalendarLook to ensure the highest priority.
			if ( useStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, roleState, ref appearance, ref requestedProps );

			if ( isOffice2007 == false )
			{
				return;
			}


			// -------------------------------------------------------------------------
			Outlook2007ColorSchemeCollection colorSchemes	= calendarLook.Outlook2007ColorSchemes;

			Outlook2007ColorScheme scheme					= owner != null 
															? owner.GetResolvedOutlook2007ColorScheme( colorSchemes ) 
															: colorSchemes.DefaultScheme;

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor 
				&& appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) == false )
			{
				appearance.BorderColor	= isToday 
										? scheme.CurrentDayBorderColor 
										: scheme.DayBorderColor;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
			{
				// BorderColor2 copies the resolved BorderColor. It may still be default if
				// BorderColor was neither requested nor set.
				appearance.BorderColor2 = appearance.BorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor2;
			}
		}
		#endregion ResolveDayAppearance
		#endregion Base Class Overrides

		#region Implementation

		#region ActiveOwnerLocked
		/// <summary>
		/// Always false under OwnerWithinDate. Otherwise true only when an active owner exists and
		/// is locked.
		/// </summary>
		internal bool ActiveOwnerLocked
		{
			get
			{
				if (groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
					return false;

				// We should verify whether or not there is an owner at the active index before dereferencing it.
				// 
				Owner owner = this.ActiveOwner;
				return null != owner && owner.Locked;
			}
		}
		#endregion ActiveOwnerLocked

		#region AutoCreatedAppointment

		internal Appointment AutoCreatedAppointment
		{
			get { return autoCreatedAppointment; }
		}

		#endregion End AutoCreatedAppointment

		#region ColumnGroupScrollBar

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ColumnGroupScrollBar
		{
			get
			{
				// Since we are testing for auto drag scrolling, we need to
				// reconfigure the scroll bar always when we are requesting it.
				//
				this.ConfigureColumnGroupScrollBar();
				return columnGroupScrollBar;
			}
		}

		#endregion End ColumnGroupScrollBar

		#region ColumnScrollPosition

		internal int ColumnScrollPosition
		{
			get
			{
				// Positions are verified on read, so a stored value that has gone out of range
				// after a layout change is corrected before it is returned.
				this.VerifyColumnGroupScrollPositions();
				return this.columnScrollPosition;
			}
			set
			{
				// make sure the value is within our valid range
				//
				int sp;
				// The value is clamped to 0 through LargestColumnScrollPosition. For example, with
				// largest 5, setting 9 stores 5 and setting -2 stores 0. Setting the current value
				// does nothing and raises no events.
				int largest = this.LargestColumnScrollPosition;
				if ( value < 0 )
					sp = 0;
				else if ( value > largest )
					sp = largest;
				else
					sp = value;

				if ( sp != this.columnScrollPosition )
				{
					// calculate the first visible column
					int firstVisibleColumn = sp;

					int logigalGroupCount = this.LogicalGroupCount;
                    
					// Except under ColumnsAcrossGroups, the column position is relative to the
					// current group. The group offset is added so the event reports the real first
					// visible column. For example, 12 columns in 3 groups gives 4 per group, so
					// group position 2 with column 1 maps to logical column 9.
					if ( logigalGroupCount > 1 && this.ColumnScrollingResolved != DayViewColumnScrolling.ColumnsAcrossGroups )
					{
						int sp2 = this.GroupScrollPosition;
						if ( sp2 > 0 )
						{
							int visibleColumnsPerGroup = LogicalColumnCount / logigalGroupCount;
							firstVisibleColumn += visibleColumnsPerGroup * sp2;
						}
					}


					// create a day and owner to pass to the BeforeScroll event
					DateTime			date = this.GetDateAtLogicalColumn( firstVisibleColumn );
					Owner				owner = this.GetOwnerAtLogicalColumn( firstVisibleColumn );

					// give the app a chance to cancel the operation
					BeforeDayViewScrollEventArgs e = new BeforeDayViewScrollEventArgs( date, owner, DayViewScrollType.Column );
					// While initializing, BeforeScroll is not raised and cancellation is ignored,
					// so the position is always applied.
					if ( !this.initializing )
						this.FireEvent( DayViewEventIds.BeforeScroll, e );

					// if the scroll was not cancelled - then set the scroll position
					if ( !e.Cancel || this.initializing )
					{
						// The in-place appointment edit is ended before the position changes, so
						// the editor is not left over a column that scrolls away.
						this.InPlaceApptEditManager.EndCurrentEdit( true, false );

						this.columnScrollPosition = sp;

						this.ResetColumnGroupScrollbarMetrics();
	
						// invalidate the control so we redraw ourselves
						this.ControlUIElement.DirtyChildElements( false );
						this.ControlUIElement.Invalidate( true );

						// fire the AfterScrollEvent
						if ( !this.initializing )
						{
							AfterDayViewScrollEventArgs e2 = new AfterDayViewScrollEventArgs( date, owner, DayViewScrollType.Column );
							this.FireEvent( DayViewEventIds.AfterScroll, e2 );
						}
					}
				}
			}
		}
		#endregion ColumnScrollPosition

		#region GroupScrollPosition

		internal int GroupScrollPosition
		{
			get
			{
				this.VerifyColumnGroupScrollPositions();
				return this.groupScrollPosition;
			}
			set
			{
				// make sure the value is within our valid range
				//
				int sp;
				int largest = this.LargestGroupScrollPosition;
				if ( value < 0 )
					sp = 0;
				else if ( value > largest )
					sp = largest;
				else
					sp = value;

				if ( sp != this.groupScrollPosition )
				{
					// This goes through the ColumnScrollPosition getter, so column and group
					// positions are verified before the group offset is added.
					int firstVisibleColumn = this.ColumnScrollPosition;

					// calculate the visible column offset
					if ( sp > 0 )
					{
						// The integer division assumes LogicalGroupCount is nonzero whenever sp is
						// positive. For example, 10 columns in 3 groups gives 3 per group, and the
						// remainder is dropped.
						int visibleColumnsPerGroup = LogicalColumnCount / this.LogicalGroupCount;
						firstVisibleColumn += visibleColumnsPerGroup * sp;
					}

					// create a day and owner to pass to the BeforeScroll event
					DateTime			date = this.GetDateAtLogicalColumn( firstVisibleColumn );
					Owner				owner = this.GetOwnerAtLogicalColumn( firstVisibleColumn );

					// give the app a chance to cancel the operation
					BeforeDayViewScrollEventArgs e = new BeforeDayViewScrollEventArgs( date, owner, DayViewScrollType.Group );
					if ( !this.initializing )
						this.FireEvent( DayViewEventIds.BeforeScroll, e );

					if ( !e.Cancel || this.initializing )
					{
						this.InPlaceApptEditManager.EndCurrentEdit( true, false );

						this.groupScrollPosition = sp;

						this.ResetColumnGroupScrollbarMetrics();
	
						// invalidate the control so we redraw ourselves
						this.ControlUIElement.DirtyChildElements( false );
						this.ControlUIElement.Invalidate( true );

						// fire the AfterScrollEvent
						if ( !this.initializing )
						{
							AfterDayViewScrollEventArgs e2 = new AfterDayViewScrollEventArgs( date, owner,  DayViewScrollType.Group );
							this.FireEvent( DayViewEventIds.AfterScroll, e2 );
						}
					}
				}
			}
		}
		#endregion GroupScrollPosition

		#region ColumnGroupScrollBarHeight
		// ColumnGroupScrollBarHeight - The height of the scroll bar at the
		//								bottom of the description area
		//
		internal int ColumnGroupScrollBarHeight
		{
			get
			{
				return this.Metrics.ColumnGroupScrollBarHeight;
			}
		}
		#endregion ColumnGroupScrollBarHeight

		#region HasGroupScrollButtons
		/// <summary>
		/// Returns true if the current value of the ColumnScrolling property results in the display of group scroll buttons.
		/// </summary>
		internal bool HasGroupScrollButtons
		{
			get
			{
				switch( this.ColumnScrollingResolved )
				{
					case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
					case DayViewColumnScrolling.GroupScrollButtonsOnly:
						return true;

					case DayViewColumnScrolling.GroupScrollbarOnly:
					default:
						return false;
				}
			}
		}
		#endregion HasGroupScrollButtons
		#region LastTimeSlotMeasureFontSize
		/// <summary>
		/// Internal property used by DayViewTimeSlotUI element
		/// </summary>
		internal float LastTimeSlotMeasureFontSize
		{
			get
			{
				return this.lastTimeSlotMeasureFontSize;
			}
			set
			{
				this.lastTimeSlotMeasureFontSize = value;
			}
		}
		#endregion LastTimeSlotMeasureFontSize
		
		#region TimeSlotsPerDescriptor

		// used by time slot UI elements
		internal int TimeSlotsPerDescriptor
		{
			get
			{
				// This is the number of slots in one hour label. For example, a 15-minute interval
				// gives 4 and a 30-minute interval gives 2. Intervals that do not divide 60
				// truncate.
				return 60 / (int)this.timeSlotInterval;
			}
		}

		#endregion TimeSlotsPerDescriptor

		#region TimeSlotDescriptorHeight

		// used by time slot UI elements
		internal int TimeSlotDescriptorHeight
		{
			get
			{
				// One hour label spans all of its slots. For example, a 20-pixel slot at 4 slots
				// per hour gives 80.
				return this.Metrics.TimeSlotHeight * 
					this.TimeSlotsPerDescriptor;
			}
		}

		#endregion TimeSlotDescriptorHeight

		#region TotalTimeSlots

		internal int TotalTimeSlots
		{
			get
			{
				return this.GetTotalTimeSlots();
			}
		}

		#endregion TotalTimeSlots

		#region TotalVisibleTimeSlots

		// used by time slot UI elements
		internal int TotalVisibleTimeSlots
		{
			get
			{
				// start off by calculating the available space
				// for the descriptors
				int availableHeight = this.Metrics.TimeSlotDescriptorAreaMetrics.Height;

				// if we don't have enough height for even 1
				if ( availableHeight < 1 )
					return 0;

				// calculate the number of time slots that would fit in
				// the available region
				int totalTimeSlots = availableHeight / this.Metrics.TimeSlotHeight;

				// clip it to maximum number of time slots
				totalTimeSlots = Math.Min( totalTimeSlots, this.TotalTimeSlots );

				return totalTimeSlots;
			}
		}
		#endregion TotalVisibleTimeSlots

		#region TotalVisibleTimeSlotDescriptors

		internal int TotalVisibleTimeSlotDescriptors
		{
			get
			{
				// Counts the hour labels needed for the visible slots. A partial hour at the top
				// takes one label, then the remaining slots are rounded up to whole hours. The
				// result is capped at TotalTimeSlots.
				int count = 0;

				// get the total visible time slots
				int totalVisibleTimeSlots = this.TotalVisibleTimeSlots;

				// get the number of timeslots per descriptor
				int timeSlotsPerDescriptor = this.TimeSlotsPerDescriptor;

				// get the number of timeslots in the first hour
				int timeSlotsInFirstHour = this.TimeSlotsInFirstHour;

				// get the index of the first time slot that will be visible
				TimeSlot firstTimeSlot = this.FirstVisibleTimeSlot;
				// The field is read directly, while FirstVisibleTimeSlot goes through its
				// property. Both are assumed to refer to the same slot.
				int firstTimeSlotIndex = this.firstVisibleTimeSlotIndex;
				
				// if the first time slot index is inside the first hour
				// then add that descriptor first
				if ( firstTimeSlotIndex < timeSlotsInFirstHour )
				{
					count++;
					
					// reduce the total visible by the total first hour - 
					// the first time slot index
					totalVisibleTimeSlots -= timeSlotsInFirstHour - this.firstVisibleTimeSlotIndex;
				}
				else
				{
					// else if the first time slot is not on the hour then add another
					// descriptor
					if ( firstTimeSlot.StartTime.Minute != 0 )
					{
						// increment the counter for the first row
						count++;

						// get the number of minutes from the top of the hour
						int minutesFromTopOfHour = 60 - firstTimeSlot.StartTime.Minute;

						// the number of visible time slots becomes the minutes 
						// from the top of the hour divided by the time slot interval
						int timeSlotsFromTopOfHour = minutesFromTopOfHour / (int)this.TimeSlotInterval;

						// then subracted from the total visible time slots
						totalVisibleTimeSlots -= timeSlotsFromTopOfHour;
					}
				}

				// now calculate the number of descriptors that will fit into the visible time slots
				// taking into consideration the first row is either partially or fully
				// visible at the top
				count += (int)Math.Ceiling( (double)totalVisibleTimeSlots / timeSlotsPerDescriptor );

				// make sure that the count is no larger than the total
				// number of time slots
				count = Math.Min( count, this.TotalTimeSlots );

				return count;
			}
		}

		#endregion TotalVisibleTimeSlotDescriptors

		#endregion Implementation
	} 
	#endregion UltraDayView Class
}
