using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.AppStyling.Descriptors;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// UltraCalendarLook Class
	/// </summary>
	/// <remarks>
	/// 	<para class="body">Using a UltraCalendarLook, you can control the look of any aspect of the UltraCalendarInfo. In addition, you can have a calendar look persist its settings.</para>
	/// </remarks>
	public partial class UltraCalendarLook : System.ComponentModel.Component, 
		Infragistics.Shared.IUltraLicensedComponent, System.Configuration.IPersistComponentSettings
	{
		#region Public Methods
		/// <summary>
		/// Resolves the specified week appearane by resolving the data from the UltraCalendarLook.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="week">The week of the year.</param>
		/// <param name="year">The year.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="defaultAppData">The default AppearanceData to resolve before resolving with the UltraCalendarLook.</param>
		public void ResolveWeekAppearance(UltraScheduleControlRoleBase componentRole, int week, int year,
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, ref AppearanceData defaultAppData)
		{
			this.internalResolveWeekAppearance(componentRole, week, year, ref appearance, ref requestedPropFlags );

			// A value of 0 is the same as AppearancePropFlags.None. Every requested property was
			// resolved, so the defaults are skipped.
			if ( requestedPropFlags == 0 )
				return;

			// now apply the default appearance data
			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			// exit if all the properties have been set
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			// at this point, the appearance has been resolved with the UltraCalendarLook and the passed in defaultAppearanceData
			// now fill in the rest with the hard-coded defaults
			this.ResolveRemainingWeekAppearance(week, year, ref appearance, ref requestedPropFlags );

		}


		private void internalResolveAppointmentAppearance( UltraScheduleControlRoleBase componentRole, Appointment appointment,
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected )
		{	
			if ( null == appointment )
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_56") );

			Infragistics.Win.AppStyling.RoleState appointmentState = selected ?  Infragistics.Win.AppStyling.RoleState.Selected :  Infragistics.Win.AppStyling.RoleState.Normal;
			this.internalResolveAppointmentAppearance( componentRole, appointment, ref appearance, ref requestedPropFlags, appointmentState );

		}

		internal void internalResolveAppointmentAppearance( UltraScheduleControlRoleBase componentRole, Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, Infragistics.Win.AppStyling.RoleState appointmentState ) 
		{
			// The state is tested bit by bit, so a combined state can be both active and selected.
			// Each matching pass then runs in turn.
			bool selected = (((int)appointmentState & (int)Infragistics.Win.AppStyling.RoleState.Selected) == (int)Infragistics.Win.AppStyling.RoleState.Selected);
			bool isActive = (((int)appointmentState & (int)Infragistics.Win.AppStyling.RoleState.Active) == (int)Infragistics.Win.AppStyling.RoleState.Active);
			
			// With no component role, only the control's own appearances are used and no style
			// library is consulted. uiElement stays null, but it is only read when a style flag is
			// set, and that happens only when a role is present.
			bool useStyleLibraryBefore = false;
			bool useStyleLibraryAfter = false;
			bool useControlInfo = true;
			Infragistics.Win.AppStyling.UIRole uiElement = null;
			Infragistics.Win.AppStyling.RoleState currentState = Infragistics.Win.AppStyling.RoleState.Normal;
			bool isAllDay = appointment != null ? appointment.AllDayEvent : false;
			if( componentRole != null)
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrderInfo =componentRole.GetResolutionOrderInfo(  );
				useStyleLibraryBefore = resolutionOrderInfo.UseStyleBefore;
				useControlInfo = resolutionOrderInfo.UseControlInfo;
				useStyleLibraryAfter = resolutionOrderInfo.UseStyleAfter;

                // All-day events and timed appointments are styled through different roles, chosen
                // by the appointment's AllDayEvent flag alone. The 24-hour rule used for the
                // hard-coded defaults plays no part here.
                uiElement = isAllDay ? componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleAllDayEvent ) : componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleAppointment );
            }

			//	Resolve the props with the uiElement for the Active state first,
			//	and then with that for the Selected state before resolving with 
			//	the UltraCalendarLook object.
			if ( isActive )
			{
				currentState = Infragistics.Win.AppStyling.RoleState.Active;
				if ( useStyleLibraryBefore || useStyleLibraryAfter )
				{
					ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
				}
				currentState = Infragistics.Win.AppStyling.RoleState.Normal;
			}

			// Each merge fills only the properties still set in requestedPropFlags and then clears
			// them. Whatever comes first therefore wins, so the order below sets the precedence:
			// style before, control selection, style after, appointment, all-day look, then the
			// normal appearance.
			if ( selected )
			{
				currentState = Infragistics.Win.AppStyling.RoleState.Selected;
				if ( useStyleLibraryBefore )
				{
					ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
				}
			
				// now apply appointment selection appearance as set with the control
				if (useControlInfo && this.HasSelectedAppointmentAppearance ) 
				{
					this.SelectedAppointmentAppearance.MergeData( ref appearance, ref requestedPropFlags );

					// exit if all the properties have been reset
					if ( requestedPropFlags == AppearancePropFlags.None )
						return;
				}

				if ( useStyleLibraryAfter )
				{
					ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
				}
				currentState = Infragistics.Win.AppStyling.RoleState.Normal;
			}

			// and now apply the appointment's.
			//
			if ( useControlInfo && null != appointment )
			{
				appointment.ResolveAppearance( ref appearance, ref requestedPropFlags );
			}

			// The all-day look is merged before the general appointment appearance, so for all-day
			// events it takes precedence.
			if ( isAllDay )
			{
				// and now apply the calendarlook's all day event appearance
				if ( useControlInfo && this.HasAllDayEventAppearance )
				{
					this.AllDayEventAppearance.MergeData( ref appearance, ref requestedPropFlags );

					// exit if all the properties have been reset
					if ( requestedPropFlags == AppearancePropFlags.None )
						return;
				}
			}

			// then the calendarlook's appointment appearance
			currentState = Infragistics.Win.AppStyling.RoleState.Normal;
			if ( useStyleLibraryBefore )
			{
				ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
			}
			if ( useControlInfo && this.HasAppointmentAppearance )
			{
				AppointmentAppearance.MergeData( ref appearance, ref requestedPropFlags );

				// exit if all the properties have been reset
				if ( requestedPropFlags == AppearancePropFlags.None )
					return;
			}
			if ( useStyleLibraryAfter )
			{
				ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
			}
			
		}


		/// <summary>
		/// Resolves the specified Appointment appearance by filling in any properties not found in the passed in AppearanceData by resolving with the UltraCalendarLook, 
		/// followed by the passed in <paramref name="defaultAppData"/> and ending with the hard coded defaults.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="appointment">The appropriate appointment to use for appearance information.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the appointment have the selection state</param>
		public void ResolveAppointmentAppearance( UltraScheduleControlRoleBase componentRole, Appointment appointment, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected )
		{
			// This overload skips any caller default and goes from the calendar look straight to
			// the hard-coded defaults.
			this.internalResolveAppointmentAppearance( componentRole, appointment, ref appearance, ref requestedPropFlags, selected );

			if ( requestedPropFlags == 0 )
				return;

			// now fill in the remaining with the hard-coded appointment defaults
			this.ResolveRemainingAppointmentAppearance( appointment, ref appearance, ref requestedPropFlags, selected );
		}

		private void ResolveRemainingAppointmentAppearance( Appointment appointment, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected )
		{
			// A timed appointment whose end is more than 24 hours after its start gets the all-day
			// defaults. For example, 9:00 Monday to 9:01 Tuesday counts as all-day, but 9:00 to
			// 9:00 the next day does not.
			bool isAllDay = appointment.AllDayEvent || appointment.StartDateTime.AddHours( 24.0 ) < appointment.EndDateTime;
			// A timed appointment gets a transparent back color here. This clears the BackColor
			// flag, so the Window default in ResolveRemainingActivityAppearance never applies to
			// it.
			if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) 
				&& false == isAllDay )
			{
				appearance.BackColor = Color.Transparent;
				requestedPropFlags &= ~AppearancePropFlags.BackColor;
			}

			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, isAllDay  );
		}
		/// <summary>
		/// Resolves the specified Appointment appearance. This will use the passed in 
		/// <paramref name="appearance"/> and AppearancePropFlags and first continue the resolution process with the UltraCalendarLook
		/// and then followed by the overall behavior of the Resolve method without the defaultAppData.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="appointment">The appropriate appointment to use for appearance information.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the appointment have the selection state</param>
		/// <param name="completelyResolve">If an AppearanceData does not contain all of the requested properties and this is <b>true</b> the CalendarLook will attempt to resolve the data with default appearances.</param>
		/// <param name="defaultAppData">The default AppearanceData to resolve before resolving with the UltraCalendarLook.</param>
		public void ResolveAppointmentAppearance( UltraScheduleControlRoleBase componentRole, Appointment appointment, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, 
			ref AppearanceData defaultAppData, bool completelyResolve)
		{
			// When completelyResolve is false, resolution stops after the calendar look, and
			// unresolved properties stay in requestedPropFlags for the caller.
			if ( completelyResolve )
				this.ResolveAppointmentAppearance( componentRole, appointment, ref appearance, ref requestedPropFlags, selected );
			else
				this.internalResolveAppointmentAppearance( componentRole, appointment, ref appearance, ref requestedPropFlags, selected );

		}

		/// <summary>
		/// Resolves the specified Appointment appearance by resolving the data this UltraCalendarLook.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="appointment">The appropriate appointment to use for appearance information.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the appointment have the selection state</param>
		/// <param name="defaultAppData">The default AppearanceData to resolve before resolving with the UltraCalendarLook.</param>
		public void ResolveAppointmentAppearance( UltraScheduleControlRoleBase componentRole, Appointment appointment,
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, ref AppearanceData defaultAppData )
		{

			this.internalResolveAppointmentAppearance( componentRole, appointment, ref appearance, ref requestedPropFlags, selected );

			if ( requestedPropFlags == 0 )
				return;

			// now apply the default appearance data
			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			// exit if all the properties have been set
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			// at this point, the appearance has been resolved with the UltraCalendarLook and the passed in defaultAppearanceData
			// now fill in the rest with the hard-coded defaults
			this.ResolveRemainingAppointmentAppearance( appointment, ref appearance, ref requestedPropFlags, selected );
		}

		private void ResolveRemainingActivityAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool isAllDay  )
		{
			// This is the last stage. It fills each property only if it is still requested and
			// unset, and then clears its flag.
			if ( requestedProps == 0 )
				return;

			if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				// All-day items use control colors and centered text. Timed items use window
				// colors and left-aligned text.
				if ( isAllDay )
					appData.ForeColor = System.Drawing.SystemColors.ControlText;
				else
					appData.ForeColor = System.Drawing.SystemColors.WindowText;
				requestedProps &= (~AppearancePropFlags.ForeColor);
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				if ( isAllDay )
					appData.BackColor = System.Drawing.SystemColors.Control;
				else
					appData.BackColor = System.Drawing.SystemColors.Window;
				requestedProps &= (~AppearancePropFlags.BackColor);
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
			{
				if ( isAllDay )
					appData.BorderColor = System.Drawing.SystemColors.ControlText;
				else
					appData.BorderColor = System.Drawing.SystemColors.WindowText;
				requestedProps &= (~AppearancePropFlags.BorderColor);
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageHAlign) && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) )
			{
				// Images are always left-aligned, whether or not the item is all-day.
				appData.ImageHAlign = HAlign.Left;
				requestedProps &= (~AppearancePropFlags.ImageHAlign);
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
			{
				if ( isAllDay )
					appData.TextHAlign = HAlign.Center;
				else
					appData.TextHAlign = HAlign.Left;
				requestedProps &= (~AppearancePropFlags.TextHAlign);
			}

			// Any properties still requested after the activity-specific defaults go to the shared
			// defaults.
			this.ResolveRemainingDefaults(ref appData, ref requestedProps);

		}

		private void internalResolveHolidayAppearance( UltraScheduleControlRoleBase componentRole, Holiday holiday, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected )
		{
			if ( null == holiday )
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_57") );
			bool useStyleLibraryBefore = false;
			bool useStyleLibraryAfter = false;
			bool useControlInfo = true;
			Infragistics.Win.AppStyling.UIRole uiElement = null;
			Infragistics.Win.AppStyling.RoleState currentState = Infragistics.Win.AppStyling.RoleState.Normal;
			if( componentRole != null)
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrderInfo =componentRole.GetResolutionOrderInfo(  );
				useStyleLibraryBefore = resolutionOrderInfo.UseStyleBefore;
				useControlInfo = resolutionOrderInfo.UseControlInfo;
				useStyleLibraryAfter = resolutionOrderInfo.UseStyleAfter;
                uiElement = componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleHoliday);
            }

			if ( selected ) 
			{
				currentState = Infragistics.Win.AppStyling.RoleState.Selected;
				if ( useStyleLibraryBefore )
				{
					ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
				}
				if ( useControlInfo && this.HasSelectedHolidayAppearance ) 
				{
					this.SelectedHolidayAppearance.MergeData( ref appearance, ref requestedPropFlags );

					// exit if all the properties have been reset
					if ( requestedPropFlags == AppearancePropFlags.None )
						return;
				}
				if ( useStyleLibraryAfter )
				{
					ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
				}
                // A selected holiday has its back and fore colors pinned to Window and WindowText
                // before the holiday's own appearance is merged. Those two colors therefore never
                // come from the holiday or the calendar look while it is selected.
                this.ResolveColors(ref appearance, ref requestedPropFlags, SystemColors.Window, SystemColors.WindowText);
			}

			// now the holiday's appearance
			if ( holiday.HasAppearance ) 
			{
				holiday.Appearance.MergeData( ref appearance, ref requestedPropFlags );

				// exit if all the properties have been reset
				if ( requestedPropFlags == AppearancePropFlags.None )
					return;
			}

			// and finally the calendarlook's Holiday appearance
			currentState = Infragistics.Win.AppStyling.RoleState.Normal;
			if ( useStyleLibraryBefore )
			{
				ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
			}
			if ( useControlInfo && this.HasHolidayAppearance )
			{
				HolidayAppearance.MergeData( ref appearance, ref requestedPropFlags );

				// exit if all the properties have been reset
				if ( requestedPropFlags == AppearancePropFlags.None )
					return;
			}
			if ( useStyleLibraryAfter )
			{
				ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
			}
		}

		/// <summary>
		/// Resolves the specified Holiday appearance by using the holiday's appearance and the UltraCalendarLook and,
		/// if <paramref name="completelyResolve"/> is <b>true</b>, ending with the hard coded defaults.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="holiday">The <see cref="Holiday"/> object that contains the appearance data that should take precedence over the CalendarLook.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the holiday have the selection state</param>
		/// <param name="completelyResolve">If an AppearanceData does not contain all of the requested properties and this is <b>true</b> the CalendarLook will attempt to resolve the data with default appearances.</param>
		public void ResolveHolidayAppearance( UltraScheduleControlRoleBase componentRole, Holiday holiday, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool completelyResolve )
		{
			if ( completelyResolve )
				this.ResolveHolidayAppearance( componentRole, holiday, ref appearance, ref requestedPropFlags, selected );
			else
				this.internalResolveHolidayAppearance( componentRole, holiday, ref appearance, ref requestedPropFlags, selected );
		}

		/// <summary>
		/// Resolves the specified Holiday appearance by filling in any properties not found in the passed in AppearanceData by resolving with the UltraCalendarLook,
		/// followed by the holiday's appearance and ending with the hard coded defaults.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="holiday">The <see cref="Holiday"/> object that contains the appearance data that should take precedence over the CalendarLook.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the holiday have the selection state</param>
		public void ResolveHolidayAppearance( UltraScheduleControlRoleBase componentRole, Holiday holiday,
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected )
		{
			this.internalResolveHolidayAppearance( componentRole, holiday, ref appearance, ref requestedPropFlags, selected );

			if ( requestedPropFlags == 0 )
				return;

			// now fill in the remaining with the hard-coded appointment defaults
			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}

		/// <summary>
		/// Resolves the specified Holiday appearance by filling in any properties not found in the passed in AppearanceData by resolving with the UltraCalendarLook,
		/// followed by the holiday's appearance, followed by the passed in <paramref name="defaultAppData"/> and ending with the hard coded defaults.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="holiday">The <see cref="Holiday"/> object that contains the appearance data that should take precedence over the CalendarLook.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the holiday have the selection state</param>
		/// <param name="defaultAppData">The default AppearanceData to resolve before resolving with the UltraCalendarLook.</param>
		public void ResolveHolidayAppearance( UltraScheduleControlRoleBase componentRole, Holiday holiday, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, ref AppearanceData defaultAppData ) 
		{
			this.internalResolveHolidayAppearance( componentRole, holiday, ref appearance, ref requestedPropFlags, selected );

			if ( requestedPropFlags == 0 )
				return;

			// now apply the default appearance data
			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			// exit if all the properties have been set
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			// at this point, the appearance has been resolved with the UltraCalendarLook and the passed in defaultAppearanceData
			// now fill in the rest with the hard-coded defaults
			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}



		private void internalResolveNoteAppearance( UltraScheduleControlRoleBase componentRole, Note note, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected )
		{
			if ( null == note )
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_58") );
			bool useStyleLibraryBefore = false;
			bool useStyleLibraryAfter = false;
			bool useControlInfo = true;
			Infragistics.Win.AppStyling.UIRole uiElement = null;
			Infragistics.Win.AppStyling.RoleState currentState = Infragistics.Win.AppStyling.RoleState.Normal;
			if( componentRole != null)
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrderInfo =componentRole.GetResolutionOrderInfo(  );
				useStyleLibraryBefore = resolutionOrderInfo.UseStyleBefore;
				useControlInfo = resolutionOrderInfo.UseControlInfo;
				useStyleLibraryAfter = resolutionOrderInfo.UseStyleAfter;
                uiElement = componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleNote);
            }
	 

			if ( selected ) 
			{
				currentState = Infragistics.Win.AppStyling.RoleState.Selected;
				if ( useStyleLibraryBefore )
				{
					ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
				}
				// now apply note selection appearance as set with the control
				if ( useControlInfo && this.HasSelectedNoteAppearance ) 
				{
					this.SelectedNoteAppearance.MergeData( ref appearance, ref requestedPropFlags );

					// exit if all the properties have been reset
					if ( requestedPropFlags == AppearancePropFlags.None )
						return;
				}
				if ( useStyleLibraryAfter )
				{
					ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
				}
				currentState = Infragistics.Win.AppStyling.RoleState.Normal;

			}

			// and now apply the note's overall appearance.
			//
			if ( note.HasAppearance ) 
			{
				note.Appearance.MergeData( ref appearance, ref requestedPropFlags );

				// exit if all the properties have been reset
				if ( requestedPropFlags == AppearancePropFlags.None )
					return;
			}

			// then the calendarlook's Note appearance
			if ( useStyleLibraryBefore )
			{
				ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
			}
			if ( useControlInfo && this.HasNoteAppearance )
			{
				NoteAppearance.MergeData( ref appearance, ref requestedPropFlags );

				// exit if all the properties have been reset
				if ( requestedPropFlags == AppearancePropFlags.None )
					return;
			}
			if ( useStyleLibraryAfter )
			{
				ApplicationStylingUtilities.ResolveAppearance( uiElement, currentState, ref appearance, ref requestedPropFlags );
			}
		}

	
		/// <summary>
		/// Resolves the specified Note appearance by filling in any properties not found in the passed in AppearanceData by resolving with the UltraCalendarLook,
		/// followed by the note appearance and ending with the hard coded defaults.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="note">The <see cref="Note"/> object that contains the appearance data that should take precedence over the CalendarLook.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the holiday have the selection state</param>
		/// <param name="completelyResolve">If an AppearanceData does not contain all of the requested properties and this is <b>true</b> the CalendarLook will attempt to resolve the data with default appearances.</param>
		public void ResolveNoteAppearance( UltraScheduleControlRoleBase componentRole, Note note, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool completelyResolve )
		{
			if ( completelyResolve )
				this.ResolveNoteAppearance( componentRole, note, ref appearance, ref requestedPropFlags, selected );
			else
				this.internalResolveNoteAppearance( componentRole, note, ref appearance, ref requestedPropFlags, selected );
				
		}

		/// <summary>
		/// Resolves the specified Note appearance by using the note's appearance and by using UltraCalendarLook if the data is still not resolved.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="note">The <see cref="Note"/> object that contains the appearance data that should take precedence over the CalendarLook.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the holiday have the selection state</param>
		public void ResolveNoteAppearance( UltraScheduleControlRoleBase componentRole, Note note, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected  )
		{
			this.internalResolveNoteAppearance( componentRole, note, ref appearance, ref requestedPropFlags, selected );

			if ( requestedPropFlags == 0 )
				return;

			// now fill in the remaining with the hard-coded Note defaults
			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}

		/// <summary>
		/// Resolves the specified Note appearance by using the note's appearance and then by using the passed in <paramref name="defaultAppData"/> and last by UltraCalendarLook.
		/// </summary>
		/// <param name="componentRole"><see cref="UltraScheduleControlRoleBase"/> object that defines the component role associated with the specified <see cref="AppearanceData"/> object.</param>
		/// <param name="appearance">The AppearanceData to resolve with the UltraCalendarLook appearance.</param>
		/// <param name="note">The <see cref="Note"/> object that contains the appearance data that should take precedence over the CalendarLook.</param>
		/// <param name="requestedPropFlags">The <see cref="AppearancePropFlags"/> of properties needed.</param>
		/// <param name="selected"><b>true</b> if the holiday have the selection state</param>
		/// <param name="defaultAppData">The default AppearanceData to resolve before resolving with the UltraCalendarLook.</param>
		public void ResolveNoteAppearance( UltraScheduleControlRoleBase componentRole, Note note, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, ref AppearanceData defaultAppData ) 
		{
			this.internalResolveNoteAppearance( componentRole, note, ref appearance, ref requestedPropFlags, selected );

			if ( requestedPropFlags == 0 )
				return;

			// now apply the default appearance data
			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			// exit if all the properties have been set
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			// at this point, the appearance has been resolved with the UltraCalendarLook and the passed in defaultAppearanceData
			// now fill in the rest with the hard-coded defaults
			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}
		#endregion // Public Methods

		#region Public Static Methods

		/// <summary>
		/// Given a month and a day of the month, this static function will return the zero based index of the day into the year, as it would appear on a calendar.
		/// </summary>
		/// <param name="month">The calendar month</param>
		/// <param name="day">The day of the month</param>
		/// <returns>Zero based index into the year of the given day and month</returns>
		public static int DayOfYearIndexFromMonthAndDay (int month, int day)
		{
			// February always counts as 29 days, so a given month and day maps to the same value
			// in every year. For example, month 3 and day 1 give 1 + 31 + 29 = 61.
			int index = day;

			// Only the months before the given month are added. Month 1 returns the day unchanged,
			// and a month of 0 or less adds nothing.
			for (int i = 1; i < month; i++)
			{
				switch ( (YearMonthEnum)i ) 
				{
					case YearMonthEnum.February:
						index += 29;
						break;
					case YearMonthEnum.April:
					case YearMonthEnum.June:
					case YearMonthEnum.September:
					case YearMonthEnum.November:
						index += 30;
						break;
					default:
						index += 31;
						break;
				}
			}
			return index;
		}

		#endregion // Public Static Methods

		#region ResetDateLooks

		/// <summary>
		/// Resets any programmatic changes to the CalendarLook objects.
		/// </summary>
		/// <param name="looks"><see cref="LookObjects"/> type that indicates which appearances are to be cleared. (for instance, specify <b>YearLooks</b>.</param>
		/// <remarks>
		/// <p class="body">The Reset method can be used to wipe out any manual changes to the CalendarLook. If you do not want
		/// to clear the manual changes made to all the CalendarLook objects, just call the Reset method on the LookObject(s)
		/// that you do want to clear the manual changes of. Likewise if you call the Reset method on a LookObject, all
		/// manual changes will be cleared for that particular LookObject. A manual change is any change that is made
		/// after the UltraCalendarLook has been shown (such as via changing properties at design time or by calling 
		/// methods that change look properties), or if <b>InitializeCalendarLook</b> is not used by an application,
		/// after InitializeLayout has had either been called or has exited
		/// (such as changes made in BeforeRowActivate or AfterCellListCloseup events).</p>
		/// <seealso cref="ResetDayLook"/><seealso cref="ResetWeekLook"/><seealso cref="ResetMonthLook"/>
		/// <seealso cref="ResetYearLook"/><seealso cref="ResetYears"/><seealso cref="ResetYearLook"/>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateLooks( LookObjects looks )
		{
			// The field is tested rather than the YearLookHash property, so a reset with no year
			// looks does not allocate the table, and it raises no change event either.
			if ( LookObjects.None == looks )
				return;

			if ( null == yearLookHash )
				return;

			// Year looks are reset first, before the remaining year looks are walked for week,
			// month and day resets.
			if ( (looks & LookObjects.YearLooks) == LookObjects.YearLooks )
				this.ResetYears();

			bool resetWeeks = (looks & LookObjects.WeekLooks) == LookObjects.WeekLooks;
			bool resetMonths = (looks & LookObjects.MonthLooks) == LookObjects.MonthLooks;
			bool resetDays = (looks & LookObjects.DayLooks) == LookObjects.DayLooks;

			foreach ( DictionaryEntry de in this.YearLookHash )
			{
				YearLook yearLook = de.Value as YearLook;

				if ( null != yearLook )
				{
					if ( resetWeeks )
					{
						// The loop covers every week number from 1 to 54. Exists is checked before
						// indexing so the lookup does not create a week look that is not there.
						for ( int week = 1; week <= 54; week++ )
						{
							if ( yearLook.WeeksOfYear.Exists(week) )
							{
								WeekLook weekLook = yearLook.WeeksOfYear[week];

								if ( null != weekLook )
									weekLook.Reset();
							}
						}
					}

					for ( int month = 1; month <= 12; month++ )
					{
						if ( yearLook.MonthsOfYear.Exists(month) )
						{
							MonthLook monthLook = yearLook.MonthsOfYear[month];

							if ( null != monthLook )
							{
								// When months are reset, the whole month look is reset and the
								// per-day loop is skipped. Individual days are reset only when
								// month looks are kept and day looks are requested.
								if ( resetMonths )
									monthLook.Reset();
								else if ( resetDays )
								{
									// The upper bound is the DaysOfMonth count. Exists guards each
									// index before the indexer is used.
									for ( int day = 1; day <= monthLook.DaysOfMonth.Count; day++ )
									{
										if ( monthLook.DaysOfMonth.Exists(day) )
										{
											DayLook dayLook = monthLook.DaysOfMonth[day];

											if ( null != dayLook )
												dayLook.Reset();
										}
									}
								}
							}
						}
					}
				}
			}

			// One change notification is raised for the whole reset, with a null sender object and
			// the YearLook id, rather than one per look.
			this.FireCalendarLookChangedHelper( null, PropertyIds.YearLook );
		}

		#endregion // ResetDateLooks

		#region LoadComponentSettings

		/// <summary>
		/// Called by the <see cref="ApplicationSettingsBase"/> class when the settings from the settings file need to be loaded.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>This method is intended for use by classes that derive from <see cref="ApplicationSettingsBase"/> and
		/// should not be called by a developer.</p>
		/// </remarks>		
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraSchedulerLook.LoadComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.ResetComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveSettingsFormat"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.CalendarLookChanged"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.InitializeCalendarLook"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SettingsKey"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.Save"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.Load"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.LoadFromXml"/>
		public void LoadComponentSettings()
		{
			// Each format tries the other one if its own data is missing or fails to load.
			// Settings saved in one format can then still be restored after SaveSettingsFormat
			// changes.
			switch (this.saveSettingsFormat)
			{
				case SaveSettingsFormat.Binary:
					// fall back to the xml data if the binary data could not be loaded
					if (!this.LoadBinaryComponentSettings())
						this.LoadXmlComponentSettings();
					break;

				case SaveSettingsFormat.Xml:
					// fall back to the binary data if the xml data could not be loaded
					if (!this.LoadXmlComponentSettings())
						this.LoadBinaryComponentSettings();
					break;
			}
		}

		private bool LoadBinaryComponentSettings()
		{
			bool loaded = false;
			byte[] bytes = this.Settings.BinaryData;
			if (bytes != null && bytes.Length > 0)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					stream.Write(bytes, 0, bytes.Length);

					stream.Position = 0;
					// Any failure while loading is swallowed and reported as false, so the caller
					// can fall back to the other format.
					try	{ this.Load(stream, this.saveSettingsCatagories); loaded = true; }
					catch {}
				}
			}

			return loaded;
		}

		private bool LoadXmlComponentSettings()
		{
			bool loaded = false;
			string settingsXml = this.Settings.XmlData;
			if (settingsXml != null && settingsXml.Length > 0)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					// The writer is flushed but not disposed. Disposing it would close the memory
					// stream before LoadFromXml reads it.
					StreamWriter writer = new StreamWriter(stream);
					writer.Write(settingsXml);
					writer.Flush();

					// The stream is rewound after writing, because loading reads from the current
					// position.
					stream.Position = 0;
					try { this.LoadFromXml(stream, this.saveSettingsCatagories); loaded = true; }
					catch {}
				}
			}

			return loaded;
		}
		#endregion //LoadComponentSettings

		#region ResetComponentSettings

		/// <summary>
		/// Called by the <see cref="ApplicationSettingsBase"/> class to reset any settings that were saved.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>This method is intended for use by classes that derive from <see cref="ApplicationSettingsBase"/> and
		/// should not be called by a developer.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraSchedulerLook.ResetComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.LoadComponentSettings"/>		
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveSettingsFormat"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.CalendarLookChanged"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.InitializeCalendarLook"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SettingsKey"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.Save"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.Load"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.LoadFromXml"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveAsXml"/>
		public void ResetComponentSettings()
		{
			this.Settings.Reset();
		}
		#endregion //ResetComponentSettings

		#region SaveComponentSettings

		/// <summary>
		/// Called by the <see cref="ApplicationSettingsBase"/> class when the settings for the control are saved.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>This method is intended for use by classes that derive from <see cref="ApplicationSettingsBase"/> and
		/// should not be called by a developer.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraSchedulerLook.SaveComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.LoadComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.ResetComponentSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveSettingsFormat"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.CalendarLookChanged"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.InitializeCalendarLook"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SettingsKey"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.Save"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.Load"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.LoadFromXml"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.SaveAsXml"/>
		public void SaveComponentSettings()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				switch (this.saveSettingsFormat)
				{
					case SaveSettingsFormat.Binary:
						// Binary data is written into the stream, rewound, and copied into a byte
						// array that the settings object stores.
						Save(stream, this.saveSettingsCatagories);

						stream.Position = 0;
						byte[] bytes = new byte[stream.Length];
						stream.Read(bytes, 0, (int)stream.Length);

						this.Settings.BinaryData = bytes;
						this.Settings.Save();
						break;

					case SaveSettingsFormat.Xml:
						this.SaveAsXml(stream, this.saveSettingsCatagories);

						stream.Position = 0;
						// StreamReader and the StreamWriter used when loading both default to
						// UTF-8, so the XML text round-trips through the same encoding.
						StreamReader reader = new StreamReader(stream);
						this.Settings.XmlData = reader.ReadToEnd();
						this.Settings.Save();
						break;
				}
			}
		}
		#endregion //SaveComponentSettings

		#region GetScrollBarLookIfAllocated
		internal ScrollBarLook GetScrollBarLookIfAllocated()
		{
			return this.scrollbarLook;
		}
		#endregion //GetScrollBarLookIfAllocated

		#region Protected Properties

		#region AppearanceHolders
		/// <summary>
		/// Returns the array of Appearance subobject holders.
		/// </summary>
		protected AppearanceHolder[] AppearanceHolders
		{
			get
			{
				if ( null == this.appearanceHolders )
				{
					// There is one slot for each CalendarLookAppearanceIndex member. Callers index
					// by the enum value cast to int, so every value must be below the member
					// count.
					int	enumCount = Enum.GetValues( typeof(UltraCalendarLook.CalendarLookAppearanceIndex) ).Length;
					this.appearanceHolders = new AppearanceHolder[enumCount];
				}

				return this.appearanceHolders;
			}
		}
		#endregion // AppearanceHolders

		#endregion // Protected Properties

		#region Internal Methods

		#region Appearance Methods

		/// <summary>
		/// This reads the field and never allocates, so it is cheap to call while checking for
		/// serialization.
		/// </summary>
		internal bool HasAppearance( UltraCalendarLook.CalendarLookAppearanceIndex index )
		{
			return null != this.appearanceHolders
				&& null != this.appearanceHolders[ (int)index ]
				&& this.appearanceHolders[ (int)index ].HasAppearance;
		}

		internal bool ShouldSerializeAppearance( UltraCalendarLook.CalendarLookAppearanceIndex index )
		{
			return this.HasAppearance( index ) 
					&& this.GetAppearance( index ).ShouldSerialize();
		}
 
		internal void ResetAppearance( UltraCalendarLook.CalendarLookAppearanceIndex index )
		{
			if ( null != this.appearanceHolders &&  null != this.appearanceHolders[ (int)index ] )
			{
				this.appearanceHolders[ (int)index ].Reset();
				this.FireCalendarLookChangedHelper( null, UltraCalendarLook.AppearanceProps[ (int)index ].Id );
			}
		}

		internal AppearanceBase GetAppearance( UltraCalendarLook.CalendarLookAppearanceIndex index )
		{
			// The holder is created on first request and hooked to the change handler, so edits to
			// the returned appearance raise CalendarLookChanged.
			if ( null == this.AppearanceHolders[ (int)index ] )
			{
				this.AppearanceHolders[ (int)index ] = new AppearanceHolder();
				this.AppearanceHolders[ (int)index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Collection is reassigned on every call so the holder resolves against the current
			// Appearances collection.
			this.AppearanceHolders[ (int)index ].Collection = this.Appearances;

			return this.AppearanceHolders[ (int)index ].Appearance;
		}

		internal AppearanceBase GetRootAppearance( UltraCalendarLook.CalendarLookAppearanceIndex index )
		{
			// Unlike GetAppearance, this does not create a holder. It returns null when the slot
			// has never been used.
			if ( null == this.AppearanceHolders[ (int)index ] )
			{
				return null;
			}

			return this.AppearanceHolders[ (int)index ].RootAppearance;
		}


		private void SetAppearance( UltraCalendarLook.CalendarLookAppearanceIndex index, AppearanceBase appearance )
		{
			int i = (int)index;

			// Assigning the appearance already held does nothing, which avoids a redundant change
			// notification.
			if ( null == this.AppearanceHolders[i] 
				|| !this.AppearanceHolders[i].HasAppearance
				|| appearance != this.AppearanceHolders[i].Appearance )
			{
				if ( null == this.AppearanceHolders[i] )
				{
					this.AppearanceHolders[ i ] = new AppearanceHolder();
					this.AppearanceHolders[ i ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.AppearanceHolders[ i ].Collection = this.Appearances;
				this.AppearanceHolders[ i ].Appearance = appearance;
				this.FireCalendarLookChangedHelper( null, UltraCalendarLook.AppearanceProps[ (int)index ].Id );
			}
		}
		#endregion // Appearance Methods

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		#endregion // IsDesignMode

		#endregion // Internal Methods

		#region Private Methods

		#region Dispose

		/// <summary>
		/// Cleans up unmanaged resources held onto by this component
		/// </summary>
		/// <param name="disposing">True if called from Dispose</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// isDisposing stays true throughout disposal, and the finally block clears it even
				// if something throws. isDisposed is set only when disposal completes without an
				// exception.
				this.isDisposing = true;

				if ( disposing )
				{
					// Settings are saved first, while the appearances and looks they are read from
					// still exist.
					if ( this.saveSettings )
						this.SaveComponentSettings();

					if ( null != this.license )
					{
						this.license.Dispose( );
						this.license = null;
					}

					// Appearances
					//
					if ( null != this.appearances )
					{
						// Handlers are removed before the references are dropped, so sub-objects
						// can no longer call back into a disposed look.
						this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.appearances = null;
					}

					if ( null != this.appearanceHolders )
					{
						for ( int i = 0; i < this.appearanceHolders.Length; i++ )
						{
							if ( null != this.appearanceHolders[i] )
							{
								this.appearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
								this.appearanceHolders[i].Reset();
								this.AppearanceHolders[i] = null;
							}
						}
					}

					// Prevent looks from being removed when being disposed
					//
					if ( null != this.daysOfMonthLook )
					{
						this.daysOfMonthLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.daysOfMonthLook = null; 
					}

					if ( null != this.daysOfYearLook )
					{
						this.daysOfYearLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.daysOfYearLook = null; 
					}

					if ( null != this.daysOfWeekLook )
					{
						this.daysOfWeekLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.daysOfWeekLook = null; 
					}

					if ( null != this.monthsOfYearLook )
					{
						this.monthsOfYearLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.monthsOfYearLook = null; 
					}

					if ( null != this.weeksOfYearLook )
					{
						this.weeksOfYearLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.weeksOfYearLook = null; 
					}

					if ( null != this.scrollbarLook )
					{
						this.scrollbarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.scrollbarLook = null; 
					}


					// Year looks are cleared as part of disposal, after the other looks have been
					// detached.
					this.ResetYears();

					this.HookColorSchemeChanged(false);
				}

				base.Dispose( disposing );
			}
			finally
			{
				this.isDisposing = false;
			}

			this.isDisposed = true;
		}

		/// <summary>
		/// This is true both during disposal and afterwards. Callers use it to skip work on a look
		/// that is going away.
		/// </summary>
		internal bool IsDisposedOrDisposing { get { return this.isDisposed || this.isDisposing; } }
		#endregion //Dispose

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether any properties should be serialized
		/// </summary>
		/// <returns>True if any of the appearances need to be serialized</returns>
		protected bool ShouldSerialize()
		{
			// This returns true as soon as any appearance, look or tag has something to persist.
			// The checks short-circuit in the order listed.
			return this.ShouldSerializeActiveDayAppearance()
					|| this.ShouldSerializeAllDayEventAppearance()
					|| this.ShouldSerializeAlternateMonthAppearance()
					|| this.ShouldSerializeAlternateMonthDayAppearance()
					|| this.ShouldSerializeAlternateMonthHeaderAppearance()
					|| this.ShouldSerializeAppearances()
					|| this.ShouldSerializeAppointmentAppearance()
					|| this.ShouldSerializeDayAppearance()
					|| this.ShouldSerializeDayOfWeekHeaderAppearance()
					|| this.ShouldSerializeDayWithActivityAppearance()
					|| this.ShouldSerializeHolidayAppearance()
					|| this.ShouldSerializeMonthAppearance()
					|| this.ShouldSerializeMonthHeaderAppearance()
					|| this.ShouldSerializeNoteAppearance()
					|| this.ShouldSerializeSelectedAppointmentAppearance()
					|| this.ShouldSerializeSelectedDayAppearance()
					|| this.ShouldSerializeSelectedHolidayAppearance()
					|| this.ShouldSerializeSelectedNoteAppearance()
					|| this.ShouldSerializeTag()
					|| this.ShouldSerializeTrailingDayAppearance()
					|| this.ShouldSerializeDaysOfMonthLook()
					|| this.ShouldSerializeDaysOfWeekLook()
					|| this.ShouldSerializeDaysOfMonthLook()
					|| this.ShouldSerializeWeeksOfYearLook()
					|| this.ShouldSerializeMonthsOfYearLook()
					|| this.ShouldSerializeCalendarLookStreamer()
					|| this.ShouldSerializeMonthDayAppearance()
					|| this.ShouldSerializeTodayAppearance()
					|| this.ShouldSerializeWeekAppearance()
					|| this.ShouldSerializeWeekHeaderAppearance()
					|| this.ShouldSerializeDayHeaderAppearance()
					|| this.ShouldSerializeAlternateMonthDayHeaderAppearance()
					|| this.ShouldSerializeOwnerHeaderAppearance()
					|| this.ShouldSerializeScrollBarLook()
					|| this.ShouldSerializeDayHeaderHotTrackingAppearance()
					|| this.ShouldSerializeWeekHeaderHotTrackingAppearance();

		}		

		#endregion // ShouldSerialize

		#region YearLookHash

		internal Hashtable YearLookHash
		{
			get
			{
				// The table is created on first access with an initial capacity of 20 year
				// entries.
				if ( null == this.yearLookHash )
					this.yearLookHash = new Hashtable (20);

				return this.yearLookHash;
			}
		}

		#endregion // YearLookHash

		#region Settings

		private UltraCalendarLookApplicationSettings Settings
		{
			get
			{
				// The settings object is built on first access with the settings key in effect at
				// that moment.
				if (this.settings == null)
					this.settings = new UltraCalendarLookApplicationSettings(this, this.settingsKey);

				return this.settings;
			}
		}

		#endregion //Settings

		#region ResolveColors
		private void ResolveColors(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Color backColor, Color foreColor )
		{
			// A color is filled only when it was requested and is still unset. Both conditions are
			// checked, so values already supplied are never overwritten.
			if (  !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (  !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion //ResolveColors

		#region YearExists
		internal bool YearExists(int year)
		{
			// Year looks are keyed by the year's string form, so lookups must use year.ToString()
			// rather than the int. When no table exists, this returns false without allocating
			// one.
			return this.yearLookHash != null && this.yearLookHash.ContainsKey(year.ToString());
		} 
		#endregion //YearExists

		#endregion // Private Methods
	}
}
