/*
 * Holds the default keyboard map of the timeline view: each entry ties a key, together with state
 * flags and modifier-key sets, to an UltraTimelineViewAction. LoadDefaultMappings fills the
 * collection with these entries, and CreateActionStateMappingsCollection separately pairs actions
 * with two state masks, independent of any key. Callers read the entries through the typed indexer
 * or the generic enumerator, and both call VerifyMappingsAreLoaded on the base class before
 * touching the underlying list. The collection is read-only through the indexer, whose setter
 * always throws, so entries change only through the base class's own members, such as the Add used
 * while loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Defines a collection of <see cref="UltraTimelineViewKeyActionMapping"/> instances.
	/// <seealso cref="UltraTimelineViewKeyActionMapping"/>
	/// </summary>
	public class UltraTimelineViewKeyActionMappings : KeyActionMappingsBase
		, IEnumerable<UltraTimelineViewKeyActionMapping> 
	{
		/// <summary>
		/// Internal, so code outside this assembly cannot construct the collection directly. The 10
		/// is passed unchanged to the KeyActionMappingsBase constructor.
		/// </summary>
		internal UltraTimelineViewKeyActionMappings()
			: base( 10 ) 
		{
		}

		/// <summary>
		/// Loads the default mappings into the current collection of mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// The third and fourth arguments of each entry are UltraTimelineViewState flags and
			// the fifth and sixth are SpecialKeys sets. Keys are not unique here: Left appears
			// four times, Right four times, Tab four times, and Home, End, Up, Down, Return and F2
			// more than once each. Such entries differ only in those flag and modifier arguments,
			// so the action a key press produces depends on them and not on the key alone.
			// Plain-key entries use SpecialKeys.All with 0 as the last pair. The Ctrl-scroll and
			// Home/End owner entries use AltShift with Ctrl, and the extend and reverse-Tab
			// entries use AltCtrl with Shift.
			UltraTimelineViewKeyActionMapping[] mappings = new UltraTimelineViewKeyActionMapping[]
			{
				new UltraTimelineViewKeyActionMapping( 
					Keys.Home,
					UltraTimelineViewAction.FirstVisibleOwner,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.MultipleOwners,
					SpecialKeys.AltShift,
					SpecialKeys.Ctrl )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.End,
					UltraTimelineViewAction.LastVisibleOwner,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.MultipleOwners,
					SpecialKeys.AltShift,
					SpecialKeys.Ctrl )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Up,
					UltraTimelineViewAction.PreviousVisibleOwner,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.MultipleOwners,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Down,
					UltraTimelineViewAction.NextVisibleOwner,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.MultipleOwners,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Next,
					UltraTimelineViewAction.PageDown,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.NonVisibleOwners,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Prior,
					UltraTimelineViewAction.PageUp,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.NonVisibleOwners,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Home,
					UltraTimelineViewAction.SelectDateTimeRangeFirst,
					UltraTimelineViewState.ActivitySelected,
					UltraTimelineViewState.None,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.End,
					UltraTimelineViewAction.SelectDateTimeRangeLast,
					UltraTimelineViewState.ActivitySelected,
					UltraTimelineViewState.None,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Left,
					UltraTimelineViewAction.SelectDateTimeRangePrevious,
					UltraTimelineViewState.ActivitySelected,
					UltraTimelineViewState.DateTimeRangeSelected,
					SpecialKeys.All,
					0 )
				,
				new UltraTimelineViewKeyActionMapping(
					Keys.Left,
					UltraTimelineViewAction.SelectDateTimeRangePreviousFromActivity,
					UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.DateTimeRangeSelected,
					UltraTimelineViewState.ActivitySelected,
					SpecialKeys.All,
					0 )
				,
				new UltraTimelineViewKeyActionMapping(
					Keys.Right,
					UltraTimelineViewAction.SelectDateTimeRangeNextFromActivity,
					UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.DateTimeRangeSelected,
					UltraTimelineViewState.ActivitySelected,
					SpecialKeys.All,
					0 )
				,
				new UltraTimelineViewKeyActionMapping(
					Keys.Right,
					UltraTimelineViewAction.SelectDateTimeRangeNext,
					UltraTimelineViewState.ActivitySelected,
					UltraTimelineViewState.DateTimeRangeSelected,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Left,
					UltraTimelineViewAction.ExtendSelectedDateTimeRangeBackward,
					UltraTimelineViewState.ActivitySelected,
					UltraTimelineViewState.DateTimeRangeSelected,
					SpecialKeys.AltCtrl,
					SpecialKeys.Shift )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Right,
					UltraTimelineViewAction.ExtendSelectedDateTimeRangeForward,
					UltraTimelineViewState.ActivitySelected,
					UltraTimelineViewState.DateTimeRangeSelected,
					SpecialKeys.AltCtrl,
					SpecialKeys.Shift )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Return,
					UltraTimelineViewAction.AutoCreateAppointment,
					UltraTimelineViewState.ActivitySelected | UltraTimelineViewState.ActiveOwnerLocked,
					UltraTimelineViewState.DateTimeRangeSelected 
						| UltraTimelineViewState.AutoAppointmentCreate,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Space,
					UltraTimelineViewAction.AutoCreateAppointment,
					UltraTimelineViewState.ActivitySelected | UltraTimelineViewState.ActiveOwnerLocked,
					UltraTimelineViewState.DateTimeRangeSelected 
						| UltraTimelineViewState.AutoAppointmentCreate,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Return,
					UltraTimelineViewAction.LaunchAppointmentDialog,
					UltraTimelineViewState.AppointmentEditing | 
					    UltraTimelineViewState.DateTimeRangeSelected,
					UltraTimelineViewState.SingleAppointmentSelected 
						| UltraTimelineViewState.AutoAppointmentDialog,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.F2,
					UltraTimelineViewAction.EnterEditMode,
					UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.ActiveOwnerLocked,
					UltraTimelineViewState.SingleAppointmentSelected,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Return,
					UltraTimelineViewAction.ExitEditModeSave,
					UltraTimelineViewState.None,
					UltraTimelineViewState.AppointmentEditing,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.F2,
					UltraTimelineViewAction.ExitEditModeSave,
					UltraTimelineViewState.None,
					UltraTimelineViewState.AppointmentEditing,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Escape,
					UltraTimelineViewAction.ExitEditModeCancel,
					UltraTimelineViewState.None,
					UltraTimelineViewState.AppointmentEditing,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Delete,
					UltraTimelineViewAction.DeleteSelectedAppointments,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.OnlyAppointmentsSelected,
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Tab,    
					UltraTimelineViewAction.SelectNextActivity,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.TabKeyNavigatesNext, 
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Tab,
					UltraTimelineViewAction.SelectPreviousActivity,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.TabKeyNavigatesPrevious,
					SpecialKeys.AltCtrl,
					SpecialKeys.Shift )
				,
				
				new UltraTimelineViewKeyActionMapping( 
					Keys.Tab,
					UltraTimelineViewAction.SelectFirstActivity,
					UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.ActivitySelected, 
					UltraTimelineViewState.TabKeyNavigatesNext, 
					SpecialKeys.All,
					0 )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Tab,
					UltraTimelineViewAction.SelectLastActivity,
					UltraTimelineViewState.AppointmentEditing | UltraTimelineViewState.ActivitySelected, 
					UltraTimelineViewState.TabKeyNavigatesPrevious,
					SpecialKeys.AltCtrl,
					SpecialKeys.Shift )
				,

				// ..while holding Control key the arrow keys will scroll the ActivityPresenter
				// 
				new UltraTimelineViewKeyActionMapping( 
					Keys.Right,
					UltraTimelineViewAction.ScrollHorizontalForward,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.None,
					SpecialKeys.AltShift,
					SpecialKeys.Ctrl )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Left,
					UltraTimelineViewAction.ScrollHorizontalBackward,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.None,
					SpecialKeys.AltShift,
					SpecialKeys.Ctrl )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Up,
					UltraTimelineViewAction.ScrollVerticalUp,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.None, 
					SpecialKeys.AltShift,
					SpecialKeys.Ctrl )
				,

				new UltraTimelineViewKeyActionMapping( 
					Keys.Down,
					UltraTimelineViewAction.ScrollVerticalDown,
					UltraTimelineViewState.AppointmentEditing,
					UltraTimelineViewState.None, 
					SpecialKeys.AltShift,
					SpecialKeys.Ctrl )
			};

			// Entries are added one at a time in array order, so the collection ends up holding
			// all thirty default mappings in the order written above. When a new default is added,
			// it needs its own element in the array before this loop.
			foreach ( UltraTimelineViewKeyActionMapping mapping in mappings )
				this.Add( mapping );
		}

		/// <summary>
		/// Creates an instance of <see cref="KeyActionMappingsBase.ActionStateMappingsCollection"/> which defines the state for each action.
		/// </summary>
		/// <returns>An instance of a <see cref="KeyActionMappingsBase.ActionStateMappingsCollection"/></returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each ActionStateMapping takes an action followed by two state masks, with the enum
			// flags cast to long to fit the constructor. For most actions the two masks equal the
			// third and fourth arguments of that action's key mapping above. For example,
			// SelectDateTimeRangePreviousFromActivity pairs DateTimeRangeSelected with
			// ActivitySelected. ClearSelectedDateTimeRange has an entry here but no default key.
			// PageUp, PageDown, EnterEditMode and the four scroll actions have default keys but no
			// entry here.
			KeyActionMappingsBase.ActionStateMapping[] actionStateMappings = new KeyActionMappingsBase.ActionStateMapping[]
			{
				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.FirstVisibleOwner,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.None ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.LastVisibleOwner,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.None ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.PreviousVisibleOwner,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.None ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.NextVisibleOwner,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.None ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.SelectDateTimeRangeFirst,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)UltraTimelineViewState.None ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.SelectDateTimeRangeLast,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)UltraTimelineViewState.None ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.SelectDateTimeRangePrevious,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)UltraTimelineViewState.DateTimeRangeSelected ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.SelectDateTimeRangeNext,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)UltraTimelineViewState.DateTimeRangeSelected ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.ExtendSelectedDateTimeRangeBackward,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)UltraTimelineViewState.DateTimeRangeSelected ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.ExtendSelectedDateTimeRangeForward,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)UltraTimelineViewState.DateTimeRangeSelected ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.ClearSelectedDateTimeRange,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)UltraTimelineViewState.DateTimeRangeSelected ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.AutoCreateAppointment,
					(long)UltraTimelineViewState.ActivitySelected,
					(long)( UltraTimelineViewState.DateTimeRangeSelected |
						UltraTimelineViewState.AutoAppointmentCreate ) ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.LaunchAppointmentDialog,
					(long)( UltraTimelineViewState.AppointmentEditing 
						| UltraTimelineViewState.DateTimeRangeSelected ),
					(long)( UltraTimelineViewState.SingleAppointmentSelected 
                        | UltraTimelineViewState.AutoAppointmentDialog ) ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.ExitEditModeSave,
					(long)UltraTimelineViewState.None,
					(long)UltraTimelineViewState.AppointmentEditing ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.ExitEditModeCancel,
					(long)UltraTimelineViewState.None,
					(long)UltraTimelineViewState.AppointmentEditing ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.DeleteSelectedAppointments,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.OnlyAppointmentsSelected ),

				new KeyActionMappingsBase.ActionStateMapping( 
					UltraTimelineViewAction.SelectDateTimeRangePreviousFromActivity,
					(long)UltraTimelineViewState.DateTimeRangeSelected,
					(long)UltraTimelineViewState.ActivitySelected ),

				new KeyActionMappingsBase.ActionStateMapping(
					UltraTimelineViewAction.SelectDateTimeRangeNextFromActivity,
					(long)UltraTimelineViewState.DateTimeRangeSelected,
					(long)UltraTimelineViewState.ActivitySelected ),

				new KeyActionMappingsBase.ActionStateMapping(
					UltraTimelineViewAction.SelectNextActivity,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.TabKeyNavigatesNext ),

				new KeyActionMappingsBase.ActionStateMapping(
					UltraTimelineViewAction.SelectPreviousActivity,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.TabKeyNavigatesPrevious ),

				new KeyActionMappingsBase.ActionStateMapping(
					UltraTimelineViewAction.SelectFirstActivity,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.TabKeyNavigatesNext ),

				new KeyActionMappingsBase.ActionStateMapping(
					UltraTimelineViewAction.SelectLastActivity,
					(long)UltraTimelineViewState.AppointmentEditing,
					(long)UltraTimelineViewState.TabKeyNavigatesPrevious ),
			};

			// The array holds twenty-two entries and is handed to the collection constructor as
			// is. The trailing comma after the last element is legal C# and adds no empty item.
			return new KeyActionMappingsBase.ActionStateMappingsCollection( actionStateMappings );
		}

		#region IEnumerable<UltraTimelineViewKeyActionMapping> Members
		/// <summary>
		/// Explicit implementation, so the typed enumerator is reached only through an
		/// IEnumerable&lt;UltraTimelineViewKeyActionMapping&gt; reference or a foreach that binds
		/// to it. Because this is an iterator method, none of its body runs when GetEnumerator is
		/// called; VerifyMappingsAreLoaded runs on the first MoveNext.
		/// </summary>
		IEnumerator<UltraTimelineViewKeyActionMapping> IEnumerable<UltraTimelineViewKeyActionMapping>.GetEnumerator()
		{
			// Runs before List is read so that the loop works on the same list state the indexer
			// sees. An enumerator that skipped this call could see different contents from the
			// indexer.
			this.VerifyMappingsAreLoaded();

			// The loop reads list.Count on every pass instead of using the ArrayList enumerator.
			// As a result, a change to the list between yields raises no
			// InvalidOperationException. Items added meanwhile are yielded, and a removal shifts
			// later items down by one index, so one of them is skipped.
			ArrayList list = this.List;
			for ( int i = 0; i < list.Count; i++ )
			{
				// The as cast yields null instead of throwing when an element is not an
				// UltraTimelineViewKeyActionMapping. Consumers of this enumerator must therefore
				// allow for null entries if the list can hold other mapping types.
				UltraTimelineViewKeyActionMapping mapping = list[ i ] as UltraTimelineViewKeyActionMapping;
				yield return mapping;
			}
		}
		#endregion //IEnumerable<UltraTimelineViewKeyActionMapping> Members

		#region this[index]

		/// <summary>
		/// Returns the instance of a <see cref="UltraTimelineViewKeyActionMapping"/> from the collection based on its index.
		/// </summary>
		/// <param name="index">The numerical position of the <see cref="UltraTimelineViewKeyActionMapping"/> </param>
		/// <returns>An instance of a <see cref="UltraTimelineViewKeyActionMapping"/>. </returns>
		public new UltraTimelineViewKeyActionMapping this[ int index ]
		{
			// The new modifier hides the base class indexer instead of overriding it. Code that
			// indexes through a KeyActionMappingsBase reference still reaches the base indexer and
			// gets no typed result.
			get
			{
				// Same check as the enumerator, run on every read so an index lookup never
				// bypasses it. This keeps the indexer and enumeration consistent with each other.
				this.VerifyMappingsAreLoaded();

				// GetItem comes from the base class and decides what happens for an index outside
				// the list. The as cast returns null for an item of another type, matching the
				// enumerator's behaviour.
				return this.GetItem( index ) as UltraTimelineViewKeyActionMapping;
			}
			// Assignment by index is not offered through this type, so mappings can only be
			// replaced through the base collection's own members.
			set
			{
				// Thrown on every call whatever the index or value, including null. The list is
				// therefore left unchanged by any attempted assignment.
				throw new NotSupportedException();
			}
		}

		#endregion //this[index]
	}
}
