/*
 * Maps week view keys to actions, each gated by the control's state and by which modifier keys are
 * held. A KeyActionMapping stores one key, one action, the state flags that block the action, the
 * state flags it needs, and the blocked and needed modifier keys. It passes all of these to
 * KeyActionMappingBase, widening the state enums to long. KeyActionMappings fills itself with a
 * default key table in LoadDefaultMappings. It also builds a second table, of states per action
 * only, in CreateActionStateMappingsCollection. The typed indexer, enumerator and CopyTo cast the
 * base collection's items back to KeyActionMapping.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	#region KeyActionMapping Class

	/// <summary>
	/// Represents a mapping between a Keys value and an UltraWeekViewAction.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Creates a new instance of the KeyActionMapping class.
		/// </summary>
		public KeyActionMapping(Keys keyCode,
			UltraWeekViewAction actionCode,
			UltraWeekViewState stateDisallowed,
			UltraWeekViewState stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired)
			:
			base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}

		/// <summary>
		/// The UltraWeekViewAction which will be invoked when the target keycode is received.
		/// </summary>
		public new UltraWeekViewAction ActionCode
		{
			// The base class stores the action as a plain Enum, so the getter casts it back to the
			// week view action type.
			get
			{
				return (UltraWeekViewAction)base.ActionCode;
			}
			set
			{
				// Only values that are named members of UltraWeekViewAction pass this check. An
				// undefined numeric value such as (UltraWeekViewAction)9999 throws an
				// ArgumentException with a localized message.
				if (!Enum.IsDefined(typeof(UltraWeekViewAction), value))
					throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_109"));

				base.ActionCode = value;
			}
		}

		/// <summary>
		/// The bit flag states that will disallow the action to occur.
		/// </summary>
		public new UltraWeekViewState StateDisallowed
		{
			// The base class holds states as a long bit mask, so it is cast back to the flags enum
			// here.
			get
			{
				return (UltraWeekViewState)base.StateDisallowed;
			}
			// Any combination of flags is stored as is. Enum.IsDefined would reject an OR-ed value
			// such as Day | DayFirst, which is why it is not used here.
			set
			{
				// we don't check for valid flags, you can string them together
				base.StateDisallowed = (long)value;
			}
		}

		/// <summary>
		/// The bit flag states that are required for the action to occur.
		/// </summary>
		public new UltraWeekViewState StateRequired
		{
			// This reads the long mask from the base class and casts it back to
			// UltraWeekViewState.
			get
			{
				return (UltraWeekViewState)base.StateRequired;
			}
			// Stored as a long, like StateDisallowed, so combined flags keep every bit.
			set
			{
				// we don't check for valid flags, you can string them together
				base.StateRequired = (long)value;
			}
		}
	}
	#endregion //KeyActionMapping Class

	#region KeyActionMappings Class

	/// <summary>
	/// A collection of KeyActionMapping objects.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Creates a new instance of the KeyActionMappings class.
		/// </summary>
		public KeyActionMappings()
			: base(75)
		{
		}

		/// <summary>
		/// Resets the collection to its default values.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each entry lists, in order: key, action, disallowed states, required states,
			// disallowed modifiers and required modifiers. Down and Up also require the
			// Next/PreviousDayIsInMinMaxRange flag, so they do nothing at the edge of the allowed
			// date range. Home is blocked by DayFirst, so it does nothing when that state is set.
			// The two Tab rows differ only in modifiers: plain Tab moves to the next activity, and
			// Shift+Tab (Alt still blocked) moves to the previous one. Space needs Ctrl and blocks
			// Shift and Alt, so only Ctrl+Space toggles selection.
			KeyActionMapping[] defaultActionMappings = new KeyActionMapping[] {
                        new KeyActionMapping(   Keys.Down, 
													UltraWeekViewAction.NextDay, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day | UltraWeekViewState.NextDayIsInMinMaxRange,
													SpecialKeys.Alt, 
													0 ),

                        new KeyActionMapping(   Keys.Up, 
													UltraWeekViewAction.PreviousDay, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day | UltraWeekViewState.PreviousDayIsInMinMaxRange,
													SpecialKeys.Alt, 
													0 ),

                        new KeyActionMapping(   Keys.Right, 
													UltraWeekViewAction.DayToTheRight, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day, 
													SpecialKeys.Alt, 
													0 ),

                        new KeyActionMapping(   Keys.Left, 
													UltraWeekViewAction.DayToTheLeft, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day, 
													SpecialKeys.Alt, 
													0 ),

                        new KeyActionMapping(   Keys.Home, 
													UltraWeekViewAction.FirstDayInWeek, 
													UltraWeekViewState.DayFirst | UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day, 
													SpecialKeys.Alt, 
													0 ),

                        new KeyActionMapping(   Keys.End, 
													UltraWeekViewAction.LastDayInWeek, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day, 
													SpecialKeys.Alt, 
													0 ),

                        new KeyActionMapping(   Keys.PageUp, 
													UltraWeekViewAction.ScrollUpByLargeChange, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day, 
													SpecialKeys.Alt, 
													0 ),

                        new KeyActionMapping(   Keys.PageDown, 
													UltraWeekViewAction.ScrollDownByLargeChange, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day, 
													SpecialKeys.Alt, 
													0 ),

						new KeyActionMapping(   Keys.Tab, 
													UltraWeekViewAction.NextActivityByTab, 
													0, 
													UltraWeekViewState.Day, 
													SpecialKeys.ShiftAlt, 
													0 ),

						new KeyActionMapping(   Keys.Tab, 
													UltraWeekViewAction.PreviousActivityByTab, 
													0, 
													UltraWeekViewState.Day, 
													SpecialKeys.Alt, 
													SpecialKeys.Shift ),

						new KeyActionMapping(   Keys.Space, 
													UltraWeekViewAction.ToggleDaySelection, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day, 
													SpecialKeys.ShiftAlt, 
													SpecialKeys.Ctrl ),

						new KeyActionMapping(   Keys.F2, 
													UltraWeekViewAction.EnterEditMode, 
													UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.ActivityIsLocked,
													UltraWeekViewState.Day, 
													SpecialKeys.All, 
													0 ),

						new KeyActionMapping(   Keys.Escape, 
													UltraWeekViewAction.ExitEditModeAndCancelChanges, 
													0, 
													UltraWeekViewState.ActivityInEditMode, 
													SpecialKeys.All, 
													0 ),

						new KeyActionMapping(   Keys.Enter, 
													UltraWeekViewAction.DisplayAppointmentDialog, 
													UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.PivotItemIsDay,
													UltraWeekViewState.PivotItemIsActivity | UltraWeekViewState.SelectedAppointments | UltraWeekViewState.AutoAppointmentDialogEnabled, 
													SpecialKeys.All, 
													0 ),

						new KeyActionMapping(   Keys.Enter, 
													UltraWeekViewAction.ExitEditModeAndSaveChanges, 
													UltraWeekViewState.NoteInEditMode, 
													UltraWeekViewState.ActivityInEditMode, 
													SpecialKeys.All, 
													0 ),

						new KeyActionMapping(	Keys.Enter, 
													UltraWeekViewAction.AddNewAppointment, 
													UltraWeekViewState.ActivityInEditMode, 
													UltraWeekViewState.Day | UltraWeekViewState.NoSelectedActivities,
													SpecialKeys.All, 
													0 ),

                        new KeyActionMapping(   Keys.Delete, 
													UltraWeekViewAction.RemoveSelectedActivities, 
													UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.PivotItemIsDay,
													UltraWeekViewState.PivotItemIsActivity, 
													SpecialKeys.All, 
													0 ),
			};
		
		
			// The defaults are added in array order. Enter has three entries, told apart only by
			// state: the appointment dialog needs an activity pivot with selected appointments and
			// no edit mode, save-and-exit needs edit mode without a note in edit, and add-new
			// needs a day with no selected activities.
			foreach ( KeyActionMapping map in defaultActionMappings )
				this.Add(map);
		}

		#region Indexer

		/// <summary>
		/// Gets or sets a mapping in the collection at the specified index
		/// </summary>
		public new KeyActionMapping this[int index]
		{
			// Every typed access first calls VerifyMappingsAreLoaded, before touching the items.
			get
			{
				this.VerifyMappingsAreLoaded();

				// GetItem returns the base item type, which is cast to the week view mapping.
				return (KeyActionMapping)this.GetItem(index);
			}
			// The setter writes straight into the underlying List at the index. It does not go
			// through Add.
			set
			{
				this.VerifyMappingsAreLoaded();
				this.List[index] = value;
			}
		}
		#endregion //Indexer

		#region GetEnumerator
		/// <summary>
		/// Returns a strongly typed enumerator.
		/// </summary>
		public new KeyActionMappingEnumerator GetEnumerator()
		{
			// Like the indexer, enumeration calls VerifyMappingsAreLoaded before it starts.
			this.VerifyMappingsAreLoaded();

			return new KeyActionMappingEnumerator(this);
		}
		#endregion GetEnumerator

		#region CopyTo
		/// <summary>
		/// Copies the items of the collection into the specified array.
		/// </summary>
		/// <param name="array">The array into which to copy the items.</param>
		/// <param name="index">The index within the array to which to copy the items.</param>
		public void CopyTo(KeyActionMapping[] array, int index)
		{
			// A typed wrapper over the base CopyTo. The array must have room for every item from
			// the given index on.
			base.CopyTo(array, index);
		}
		#endregion //CopyTo

		#region CreateActionStateMappingsCollection
		/// <summary>
		/// Creates a ActionStateMappings class.
		/// </summary>
		/// <remarks>
		/// Not intended to be called directly from the object model.
		/// </remarks>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each entry gives an action, its disallowed state mask and its required state mask,
			// with no keys or modifiers. The masks mostly match the key table, but there are
			// differences. NextDay and PreviousDay require only Day here, not the min/max range
			// flags. ExitEditModeAndSaveChanges has no disallowed state, whereas the Enter key
			// mapping for it is blocked by NoteInEditMode.
			KeyActionMappingsBase.ActionStateMapping[] actionStateMappings = new KeyActionMappingsBase.ActionStateMapping[] {
                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.NextDay,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.PreviousDay,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.DayToTheRight,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.DayToTheLeft,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.FirstDayInWeek,
																		(long)(UltraWeekViewState.DayFirst | UltraWeekViewState.ActivityInEditMode),
																		(long)UltraWeekViewState.Day ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.LastDayInWeek,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.ScrollUpByLargeChange,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.ScrollDownByLargeChange,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.NextActivityByTab,
																		0,
																		(long)UltraWeekViewState.Day ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.PreviousActivityByTab,
																		0,
																		(long)UltraWeekViewState.Day ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.ToggleDaySelection,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)UltraWeekViewState.Day ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.EnterEditMode,
																		(long)(UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.ActivityIsLocked),
																		(long)UltraWeekViewState.Day ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.ExitEditModeAndCancelChanges,
																		0,
																		(long)UltraWeekViewState.ActivityInEditMode ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.DisplayAppointmentDialog,
																		(long)(UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.PivotItemIsDay),
																		(long)(UltraWeekViewState.PivotItemIsActivity | UltraWeekViewState.SelectedAppointments | UltraWeekViewState.AutoAppointmentDialogEnabled) ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.ExitEditModeAndSaveChanges,
																		0,
																		(long)UltraWeekViewState.ActivityInEditMode ),

						new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.AddNewAppointment,
																		(long)UltraWeekViewState.ActivityInEditMode,
																		(long)(UltraWeekViewState.Day | UltraWeekViewState.NoSelectedActivities) ),

                        new KeyActionMappingsBase.ActionStateMapping(	UltraWeekViewAction.RemoveSelectedActivities,
																		(long)(UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.PivotItemIsDay ),
																		(long)UltraWeekViewState.PivotItemIsActivity )
			};

			// The array is handed to the base collection type. The order of the entries here does
			// not affect which states apply to an action.
			return new KeyActionMappingsBase.ActionStateMappingsCollection(actionStateMappings);
		}
		#endregion CreateActionStateMappingsCollection

		#region KeyActionMappingEnumerator Class

		/// <summary>
		/// Type-safe enumerator
		/// </summary>
		public class KeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			#region Constructor
			/// <summary>
			/// Creates an instance of <see cref="KeyActionMappingEnumerator"/>
			/// </summary>
			/// <param name="mappings"></param>
			public KeyActionMappingEnumerator(KeyActionMappings mappings)
				: base(mappings)
			{
			}
			#endregion //Constructor

			#region Current

			/// <summary>
			/// Gets the current item in the collection.
			/// </summary>
			public KeyActionMapping Current
			{
				// The base enumerator returns object through the non-generic IEnumerator. This
				// cast gives callers a typed Current.
				get { return (KeyActionMapping)((IEnumerator)this).Current; }
			}
			#endregion //Current
		}

		#endregion //KeyActionMappingEnumerator
	}
	#endregion //KeyActionMappings Class
}
