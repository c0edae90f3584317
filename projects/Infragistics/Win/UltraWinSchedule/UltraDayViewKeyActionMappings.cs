/*
 * Supplies the day view's default keyboard table and the per-action state rules that go with it.
 * LoadDefaultMappings fills the collection with UltraDayViewKeyActionMapping entries. Judging by
 * the existing Ctrl+Up comment, each entry takes a key, an action, the states that rule it out,
 * the states it requires, the modifiers that rule it out and the modifiers it requires.
 * CreateActionStateMappingsCollection separately lists the disallowed and required state bits for
 * each action, with no key involved. The indexer and GetEnumerator call VerifyMappingsAreLoaded
 * before touching the list. They, CopyTo and the nested enumerator hide the base members with
 * versions typed to UltraDayViewKeyActionMapping.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayViewKeyActionMappings Class

	/// <summary>
	/// <see cref="KeyActionMappingsBase"/> for <see cref="UltraDayView"/>
	/// </summary>
	public class UltraDayViewKeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraDayViewKeyActionMappings"/>
		/// </summary>
		public UltraDayViewKeyActionMappings()
			: base(75)
		{
		}
		#endregion //Constructor

		#region LoadDefaultMappings

		/// <summary>
		/// Initializes the collection to its default values
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// ScrollAllDayEventAreaUp and ScrollAllDayEventAreaDown key actions
			// are mapped to Ctrl+up and Ctrl+down arrows respectively.
			// 
			this.Add(new UltraDayViewKeyActionMapping(Keys.Up, 
				UltraDayViewAction.ScrollAllDayEventAreaUp,
				UltraDayViewState.AppointmentInEdit,
				UltraDayViewState.VisibleDaySelected | UltraDayViewState.CanScrollAllDayEventAreaUp,
				SpecialKeys.AltShift, SpecialKeys.Ctrl ) );

			// Same shape as the Ctrl+Up entry: Ctrl is required, Alt and Shift rule it out, and an
			// appointment in edit blocks it. It also needs CanScrollAllDayEventAreaDown alongside
			// VisibleDaySelected, so once that bit is clear this entry no longer applies to
			// Ctrl+Down.
			this.Add( new UltraDayViewKeyActionMapping( Keys.Down,
				UltraDayViewAction.ScrollAllDayEventAreaDown,
				UltraDayViewState.AppointmentInEdit,
				UltraDayViewState.VisibleDaySelected | UltraDayViewState.CanScrollAllDayEventAreaDown,
				SpecialKeys.AltShift, SpecialKeys.Ctrl ) );
											
			// With appointments selected, Right maps to
			// SameTimeSlotsNextDayForSelectedAppointments, but only while NextDayIsInMinMaxRange
			// is set. A selected visible day, grouping, a locked active owner or an edit in
			// progress rules it out. The two SpecialKeys.None values put no constraint on
			// modifiers.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.AppointmentsSelected | UltraDayViewState.NextDayIsInMinMaxRange, SpecialKeys.None, SpecialKeys.None));
			// Left-hand mirror of the entry above, checking PreviousDayIsInMinMaxRange instead of
			// the next-day bit.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.AppointmentsSelected | UltraDayViewState.PreviousDayIsInMinMaxRange, SpecialKeys.None, SpecialKeys.None));

			// The three SameTimeSlotNextDay entries split on Grouping. In the grouped view this
			// one needs Ctrl without Shift, and the next one needs Shift without Ctrl, because
			// plain Right there goes to SameTimeSlotNextColumn. All three are ruled out by a
			// locked active owner or a selected visible day.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.SameTimeSlotNextDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping, SpecialKeys.Shift, SpecialKeys.Ctrl));
			// Grouped Shift+Right case. Because Ctrl rules it out, pressing Ctrl and Shift
			// together matches neither this entry nor the one above.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.SameTimeSlotNextDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping, SpecialKeys.Ctrl, SpecialKeys.Shift));
			// Grouping sits in the disallowed set here, so this entry serves only the ungrouped
			// view, where Right with any modifiers reaches the same slot on the next day.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.SameTimeSlotNextDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange, SpecialKeys.None, SpecialKeys.None));

			// Left-hand counterparts of the three SameTimeSlotNextDay entries, split the same way
			// on Grouping and checking PreviousDayIsInMinMaxRange. This one is the grouped
			// Ctrl+Left case.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.SameTimeSlotPreviousDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping, SpecialKeys.Shift, SpecialKeys.Ctrl));
			// Grouped Shift+Left case; Ctrl rules it out, so Ctrl+Shift+Left matches neither this
			// nor the Ctrl+Left entry.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.SameTimeSlotPreviousDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping, SpecialKeys.Ctrl, SpecialKeys.Shift));
			// Ungrouped Left with no modifier constraint.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.SameTimeSlotPreviousDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange, SpecialKeys.None, SpecialKeys.None));

			// Up and Down each have two entries that differ only in the required state.
			// TimeSlotSelected picks the plain slot move, while AppointmentsSelected picks the
			// variant tied to the first (Up) or last (Down) selected appointment. All four are off
			// while an appointment is in edit.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Up, UltraDayViewAction.PreviousTimeSlot, UltraDayViewState.AppointmentInEdit, UltraDayViewState.TimeSlotSelected, SpecialKeys.None, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Up, UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment, UltraDayViewState.AppointmentInEdit, UltraDayViewState.AppointmentsSelected, SpecialKeys.None, SpecialKeys.None));
			// Down counterparts of the two Up entries, split the same way on TimeSlotSelected
			// versus AppointmentsSelected.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Down, UltraDayViewAction.NextTimeSlot, UltraDayViewState.AppointmentInEdit, UltraDayViewState.TimeSlotSelected, SpecialKeys.None, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Down, UltraDayViewAction.NextTimeSlotForLastSelectedAppointment, UltraDayViewState.AppointmentInEdit, UltraDayViewState.AppointmentsSelected, SpecialKeys.None, SpecialKeys.None));
			// Home and End require no state at all, so they apply whatever is selected, as long as
			// no appointment is in edit.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Home, UltraDayViewAction.FirstWorkingHourTimeSlot, UltraDayViewState.AppointmentInEdit, UltraDayViewState.None, SpecialKeys.None, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.End, UltraDayViewAction.LastWorkingHourTimeSlot, UltraDayViewState.AppointmentInEdit, UltraDayViewState.None, SpecialKeys.None, SpecialKeys.None));
			// Keys.Prior and Keys.Next are the Page Up and Page Down keys. With no state or
			// modifier constraint, these two entries apply in every state, including while an
			// appointment is in edit.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Prior, UltraDayViewAction.PageUp, UltraDayViewState.None, UltraDayViewState.None, SpecialKeys.None, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Next, UltraDayViewAction.PageDown, UltraDayViewState.None, UltraDayViewState.None, SpecialKeys.None, SpecialKeys.None));
			// NextVisibleDay entries for a selected visible day. In the grouped view, Ctrl+Right
			// or Shift+Right (but not both) go to the next day, since plain Right there is
			// NextColumn. In the ungrouped view, Right with any modifiers does. A locked active
			// owner rules out all three.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.NextVisibleDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping, SpecialKeys.Shift, SpecialKeys.Ctrl));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.NextVisibleDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping, SpecialKeys.Ctrl, SpecialKeys.Shift));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.NextVisibleDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked | UltraDayViewState.Grouping, UltraDayViewState.VisibleDaySelected, SpecialKeys.None, SpecialKeys.None));
			// PreviousVisibleDay mirrors the three NextVisibleDay entries for Left, with the same
			// Grouping split and the same ActiveOwnerLocked block.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.PreviousVisibleDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping, SpecialKeys.Shift, SpecialKeys.Ctrl));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.PreviousVisibleDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping, SpecialKeys.Ctrl, SpecialKeys.Shift));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.PreviousVisibleDay, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked | UltraDayViewState.Grouping, UltraDayViewState.VisibleDaySelected, SpecialKeys.None, SpecialKeys.None));
			// Delete needs selected appointments and is ruled out while an appointment is in edit.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Delete, UltraDayViewAction.DeleteSelectedAppointments, UltraDayViewState.AppointmentInEdit, UltraDayViewState.AppointmentsSelected, SpecialKeys.None, SpecialKeys.None));
			// Return and Escape end an in-place edit, saving or discarding it, and they require
			// AppointmentInEdit. The modifiers in SpecialKeys.All are listed as ruling them out.
			// The Return entries at the end of this method disallow AppointmentInEdit, so the two
			// Return actions never apply in the same state.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Return, UltraDayViewAction.EndCurrentEditSaveChanges, UltraDayViewState.None, UltraDayViewState.AppointmentInEdit, SpecialKeys.All, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Escape, UltraDayViewAction.EndCurrentEditDiscardChanges, UltraDayViewState.None, UltraDayViewState.AppointmentInEdit, SpecialKeys.All, SpecialKeys.None));
			// F2 enters edit mode for selected appointments. It is ruled out during an edit, a
			// drag or a resize, and by the modifiers in SpecialKeys.All.
			this.Add(new UltraDayViewKeyActionMapping(Keys.F2, UltraDayViewAction.EnterEditMode, UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment, UltraDayViewState.AppointmentsSelected, SpecialKeys.All, SpecialKeys.None));
			// NextColumn for a selected visible day in the grouped view. With an unlocked owner,
			// this entry rules out Ctrl and Shift, leaving those combinations to NextVisibleDay.
			// The next entry requires ActiveOwnerLocked instead and accepts Right with any
			// modifiers, so a locked owner gets no modified-Right day jump.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.NextColumn, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping, SpecialKeys.CtrlShift, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.NextColumn, UltraDayViewState.AppointmentInEdit, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, SpecialKeys.None, SpecialKeys.None));
			// PreviousColumn pair for Left, split on ActiveOwnerLocked exactly as the NextColumn
			// pair is.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.PreviousColumn, UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping, SpecialKeys.CtrlShift, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.PreviousColumn, UltraDayViewState.AppointmentInEdit, UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, SpecialKeys.None, SpecialKeys.None));
			// SameTimeSlotNextColumn covers a selected time slot in the grouped view, and both
			// entries still require NextDayIsInMinMaxRange. For example, with the view grouped, a
			// slot selected, the owner unlocked and Shift+Right pressed, this entry is rejected by
			// Shift and the Shift+Right SameTimeSlotNextDay entry matches. Plain Right matches
			// here instead.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.SameTimeSlotNextColumn, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping, SpecialKeys.CtrlShift, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Right, UltraDayViewAction.SameTimeSlotNextColumn, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected, UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, SpecialKeys.None, SpecialKeys.None));
			// Left-hand pair for SameTimeSlotPreviousColumn, checking PreviousDayIsInMinMaxRange
			// and split on ActiveOwnerLocked like the pair above.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.SameTimeSlotPreviousColumn, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked, UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping, SpecialKeys.CtrlShift, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Left, UltraDayViewAction.SameTimeSlotPreviousColumn, UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected, UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked, SpecialKeys.None, SpecialKeys.None));
			// Return creates an appointment and starts editing when AutoAppointmentCreate is set
			// and either a time slot (this entry) or a visible day (next entry) is selected. Both
			// are ruled out during an edit, a drag or a resize.
			this.Add(new UltraDayViewKeyActionMapping(Keys.Return, UltraDayViewAction.CreateAppointmentAndEnterEditMode, UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment, UltraDayViewState.TimeSlotSelected | UltraDayViewState.AutoAppointmentCreate, SpecialKeys.All, SpecialKeys.None));
			this.Add(new UltraDayViewKeyActionMapping(Keys.Return, UltraDayViewAction.CreateAppointmentAndEnterEditMode, UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment, UltraDayViewState.VisibleDaySelected | UltraDayViewState.AutoAppointmentCreate, SpecialKeys.All, SpecialKeys.None));
		}

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Creates the collection of action state mappings for this <see cref="KeyActionMappingsBase"/>
		/// </summary>
		/// <returns></returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection( )
		{
			// Pass all the action states mapping that may affect the way the action is carried out.
			// 
			KeyActionMappingsBase.ActionStateMapping[] mappings = new KeyActionMappingsBase.ActionStateMapping[]
			{
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.AppointmentsSelected | (long)UltraDayViewState.NextDayIsInMinMaxRange ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.AppointmentsSelected | (long)UltraDayViewState.PreviousDayIsInMinMaxRange ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.AppointmentsSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.NextTimeSlotForLastSelectedAppointment,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.AppointmentsSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotNextDay,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.TimeSlotSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotPreviousDay,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.TimeSlotSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PreviousTimeSlot,
										(long)UltraDayViewState.AppointmentInEdit,
										(long)UltraDayViewState.TimeSlotSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.NextTimeSlot,
										(long)UltraDayViewState.AppointmentInEdit,
										(long)UltraDayViewState.TimeSlotSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.FirstWorkingHourTimeSlot,
										(long)UltraDayViewState.AppointmentInEdit,
										0 ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.LastWorkingHourTimeSlot,
										(long)UltraDayViewState.AppointmentInEdit,
										0 ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PageUp,
										0,
										0 ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PageDown,
										0,
										0 ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.NextVisibleDay,
										(long)UltraDayViewState.AppointmentInEdit,
										(long)UltraDayViewState.VisibleDaySelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PreviousVisibleDay,
										(long)UltraDayViewState.AppointmentInEdit,
										(long)UltraDayViewState.VisibleDaySelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.DeleteSelectedAppointments,
										(long)UltraDayViewState.AppointmentInEdit,
										(long)UltraDayViewState.AppointmentsSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.EndCurrentEditSaveChanges,
										0,
										(long)UltraDayViewState.AppointmentInEdit ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.EndCurrentEditDiscardChanges,
										0,
										(long)UltraDayViewState.AppointmentInEdit ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.EnterEditMode,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.DraggingAppointments | (long)UltraDayViewState.ResizingAppointment,
										(long)UltraDayViewState.AppointmentsSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotNextColumn,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.TimeSlotSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotPreviousColumn,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.VisibleDaySelected,
										(long)UltraDayViewState.TimeSlotSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.NextColumn,
										(long)UltraDayViewState.AppointmentInEdit,
										(long)UltraDayViewState.VisibleDaySelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PreviousColumn,
										(long)UltraDayViewState.AppointmentInEdit,
										(long)UltraDayViewState.VisibleDaySelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.CreateAppointmentAndEnterEditMode,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.DraggingAppointments | (long)UltraDayViewState.ResizingAppointment,
										(long)UltraDayViewState.TimeSlotSelected ),
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.CreateAppointmentAndEnterEditMode,
										(long)UltraDayViewState.AppointmentInEdit | (long)UltraDayViewState.DraggingAppointments | (long)UltraDayViewState.ResizingAppointment,
										(long)UltraDayViewState.VisibleDaySelected ),

									// ScrollAllDayEventAreaUp and ScrollAllDayEventAreaDown key actions
									// are mapped to Ctrl+up and Ctrl+down arrows respectively.
									// 
									new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.ScrollAllDayEventAreaUp , 
											(long)UltraDayViewState.AppointmentInEdit,  (long)UltraDayViewState.VisibleDaySelected | (long)UltraDayViewState.CanScrollAllDayEventAreaUp ),
											new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.ScrollAllDayEventAreaDown , 
											(long)UltraDayViewState.AppointmentInEdit,  (long)UltraDayViewState.VisibleDaySelected | (long)UltraDayViewState.CanScrollAllDayEventAreaDown )
			};

			// Each ActionStateMapping lists an action, then its disallowed state bits, then its
			// required state bits, cast to long and OR'd; 0 means no constraint, as for PageUp and
			// PageDown. These rules are coarser than the key mappings. For example,
			// SameTimeSlotNextDay here requires only TimeSlotSelected, with no range or Grouping
			// bits. CreateAppointmentAndEnterEditMode appears twice, once per selection kind,
			// without AutoAppointmentCreate.
			return new KeyActionMappingsBase.ActionStateMappingsCollection( mappings );
		}
		#endregion // CreateActionStateMappingsCollection

		#endregion // LoadDefaultMappings

		#region Indexer

		/// <summary>
		/// Returns the <see cref="UltraDayViewKeyActionMapping" /> at the specified index from the collection.
		/// </summary>
		public new UltraDayViewKeyActionMapping this[int index]
		{
			// Hides the base indexer so callers get UltraDayViewKeyActionMapping directly.
			get
			{
				// The lookup and cast happen only after VerifyMappingsAreLoaded returns, the same
				// order the setter and GetEnumerator follow.
				this.VerifyMappingsAreLoaded();

				// GetItem returns the base element type. The direct cast throws
				// InvalidCastException, rather than yielding null, if the stored element is not an
				// UltraDayViewKeyActionMapping.
				return (UltraDayViewKeyActionMapping)this.GetItem(index);
			}
			set
			{
				// Same check as the getter, made before the list is modified.
				this.VerifyMappingsAreLoaded();

				// Writes straight into the underlying List, replacing the entry at index; an
				// out-of-range index fails in the list itself.
				this.List[index] = value;
			}

		}
		#endregion //Indexer

		#region GetEnumerator

		/// <summary>
		/// Return an enumerator of the collection.
		/// </summary>
		public new UltraDayViewKeyActionMappingEnumerator GetEnumerator()
		{
			// Same check as the indexer, made before the enumerator is built over this collection.
			this.VerifyMappingsAreLoaded();

			// The nested enumerator hides Current with a typed version that casts the base
			// IEnumerator.Current, so callers reading it get an UltraDayViewKeyActionMapping
			// without a cast.
			return new UltraDayViewKeyActionMappingEnumerator(this);
		}
		#endregion //GetEnumerator

		#region CopyTo

		/// <summary>
		/// Copy the items of the collection to an array, starting at a particular index.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(UltraDayViewKeyActionMapping[] array, int index)
		{
			//Call the CopyTo method on the collection base passing the array paramter typecasted as an System.Array.
			((DisposableObjectCollectionBase)this).CopyTo((System.Array)array, index);
		}

		#endregion //CopyTo

		#region Enumerator
		/// <summary>
		/// Enumerator class used for iterating through the collection.
		/// </summary>
		public class UltraDayViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor
			/// <summary>
			/// Constructor.
			/// </summary>
			public UltraDayViewKeyActionMappingEnumerator(UltraDayViewKeyActionMappings mappings)
				: base(mappings)
			{
			}
			#endregion //Constructor

			#region Current

			/// <summary>
			/// Returns the current <see cref="UltraDayViewKeyActionMapping"/> in the enumeration.
			/// </summary>
			/// <value>The current <see cref="UltraDayViewKeyActionMapping"/> in the enumeration.</value>
			public new UltraDayViewKeyActionMapping Current { get { return (UltraDayViewKeyActionMapping)((System.Collections.IEnumerator)this).Current; } }
			#endregion //Current
		}

		#endregion //Enumerator
	}
	#endregion //UltraDayViewKeyActionMappings Class
}
