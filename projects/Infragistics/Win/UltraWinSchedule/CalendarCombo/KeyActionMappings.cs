/*
 * Defines the calendar combo's keyboard table, where each default entry ties a key to a
 * CalendarComboAction and is guarded by combo state flags that must be set or clear and by
 * modifier keys that must be held or released. The constructor sizes the base with the number of
 * CalendarComboAction values. UltraCalendarComboUIElement exposes this collection as its
 * KeyActionMappings, reports the control's CurrentState as a long, and hands a matched action to
 * the control's PerformAction. IsActionAllowed answers a separate question by testing a state
 * against hardcoded required and forbidden flag sets, without reading the loaded entries. The
 * indexer, GetEnumerator and IsActionAllowed all call VerifyMappingsAreLoaded before doing their
 * work, and CreateActionStateMappingsCollection supplies a parallel action-to-state table.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    #region KeyActionMappings class

    /// <summary>
    /// A collection of <see cref="KeyActionMapping"/> instances.
    /// </summary>
    public class KeyActionMappings : KeyActionMappingsBase
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the KeyActionMappings class.
        /// </summary>
        public KeyActionMappings( )
            : base( System.Enum.GetValues( typeof( CalendarComboAction ) ).Length )
        {
        }

        #endregion //Constructor

        #region LoadDefaultMappings

        /// <summary>
        /// Loads/resets all default mappings.
        /// </summary>
        public override void LoadDefaultMappings( )
        {
            // Each entry reads: key, action, state flags that must all be clear, state flags that
            // must all be set, modifiers that must not be held, and modifiers that must be held.
            // IsActionAllowed uses the same split, for example requiring ActiveDay, VisibleMonths
            // and DroppedDown and forbidding MonthPopupDisplayed for PreviousDay. So with the
            // calendar dropped down, plain Left maps to PreviousDayKeepSelection, because
            // SpecialKeys.All is forbidden and nothing is required. Shift+Left maps to
            // PreviousDay, because Alt and Ctrl are forbidden and Shift is required. Ctrl+Left
            // matches neither entry.
            KeyActionMapping[] mappings = new KeyActionMapping[] {
				//----------------------------------------------------------------------------
				// General keys
				//----------------------------------------------------------------------------

				// Select Day Keys
				//
				// Left
				new KeyActionMapping( Keys.Left,
					CalendarComboAction.PreviousDayKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.Left,
					CalendarComboAction.PreviousDay,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// Right
				new KeyActionMapping( Keys.Right,
					CalendarComboAction.NextDayKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.Right,
					CalendarComboAction.NextDay,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// Up
				new KeyActionMapping( Keys.Up,
					CalendarComboAction.SameDayInPreviousWeekKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.Up,
					CalendarComboAction.SameDayInPreviousWeek,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// Down
				new KeyActionMapping( Keys.Down,
					CalendarComboAction.SameDayInNextWeekKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.Down,
					CalendarComboAction.SameDayInNextWeek,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// Home
				new KeyActionMapping( Keys.Home,
					CalendarComboAction.FirstVisibleDayOfWeekKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.Home,
					CalendarComboAction.FirstVisibleDayOfWeek,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// End
				new KeyActionMapping( Keys.End,
					CalendarComboAction.LastVisibleDayOfWeekKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.End,
					CalendarComboAction.LastVisibleDayOfWeek,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// Ctrl-Home
				new KeyActionMapping( Keys.Home,
					CalendarComboAction.FirstDayOfMonthKeepSelection,
					CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsFirstVisibleDayInMonth,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Shift,
					SpecialKeys.Ctrl),

				// Ctrl-End
				new KeyActionMapping( Keys.End,
					CalendarComboAction.LastDayOfMonthKeepSelection,
					CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsLastVisibleDayInMonth,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Shift,
					SpecialKeys.Ctrl),

				// PageUp
				new KeyActionMapping( Keys.PageUp,
					CalendarComboAction.SameDayInPreviousMonthKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.PageUp,
					CalendarComboAction.SameDayInPreviousMonth,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// PageDown
				new KeyActionMapping( Keys.PageDown,
					CalendarComboAction.SameDayInNextMonthKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				new KeyActionMapping( Keys.PageDown,
					CalendarComboAction.SameDayInNextMonth,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// Alt-PageUp
				new KeyActionMapping( Keys.PageUp,
					CalendarComboAction.FirstVisibleDayKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					SpecialKeys.Alt),
				new KeyActionMapping( Keys.PageUp,
					CalendarComboAction.FirstVisibleDay,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Ctrl,
					SpecialKeys.Alt | SpecialKeys.Shift),

				// Alt-PageDown
				new KeyActionMapping( Keys.PageDown,
					CalendarComboAction.LastVisibleDayKeepSelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					SpecialKeys.Alt),
				new KeyActionMapping( Keys.PageDown,
					CalendarComboAction.LastVisibleDay,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Ctrl,
					SpecialKeys.Alt | SpecialKeys.Shift),

				// Tab key
				//
				// Tab
				new KeyActionMapping( Keys.Tab,
					CalendarComboAction.CloseUp,
					CalendarComboState.None,
					CalendarComboState.MonthPopupDisplayed|CalendarComboState.DroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					0),

				// Shift-Tab
				new KeyActionMapping( Keys.Tab,
					CalendarComboAction.PreviousControl,
					CalendarComboState.MonthPopupDisplayed|CalendarComboState.DroppedDown,
					CalendarComboState.None,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.Shift),

				// Tab
				new KeyActionMapping( Keys.Tab,
					CalendarComboAction.NextControl,
					CalendarComboState.MonthPopupDisplayed|CalendarComboState.DroppedDown,
					CalendarComboState.None,
					SpecialKeys.All,
					0),

				// Ctrl-Space
				new KeyActionMapping( Keys.Space,
					CalendarComboAction.ToggleDaySelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown,
					SpecialKeys.Alt,
					SpecialKeys.Ctrl),

				// Escape
				new KeyActionMapping( Keys.Escape,
					CalendarComboAction.CloseMonthPopup,
					CalendarComboState.None,
					CalendarComboState.MonthPopupDisplayed,
					SpecialKeys.All,
					0),

				// Escape
				new KeyActionMapping( Keys.Escape,
					CalendarComboAction.CancelCloseUp,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),
				
				// Up
				new KeyActionMapping( Keys.Up,
					CalendarComboAction.SpinUp,
					CalendarComboState.DroppedDown,
					CalendarComboState.None,
					SpecialKeys.All,
					0),

				// Down
				new KeyActionMapping( Keys.Down,
					CalendarComboAction.SpinDown,
					CalendarComboState.DroppedDown,
					CalendarComboState.None,
					SpecialKeys.All,
					0),

				// Toggle Drop-down with alt-down or alt-up
				//
				// Alt-Down
				new KeyActionMapping( Keys.Down,
					CalendarComboAction.ToggleDropDown,
					CalendarComboState.None,
					CalendarComboState.None,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					SpecialKeys.Alt),

				// Alt-Up
				new KeyActionMapping( Keys.Up,
					CalendarComboAction.ToggleDropDown,
					CalendarComboState.None,
					CalendarComboState.None,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					SpecialKeys.Alt),
			
				// Enter
				new KeyActionMapping( Keys.Enter,
					CalendarComboAction.ToggleDaySelection,
					CalendarComboState.MonthPopupDisplayed | CalendarComboState.AutoCloseUp,
					CalendarComboState.DroppedDown,
					SpecialKeys.All,
					0),

				// Enter
				new KeyActionMapping( Keys.Enter,
					CalendarComboAction.ToggleDaySelection,
					CalendarComboState.MonthPopupDisplayed,
					CalendarComboState.DroppedDown | CalendarComboState.AutoCloseUp,
					SpecialKeys.All,
					0 ),

				// Enter
				new KeyActionMapping( Keys.Enter,
					CalendarComboAction.UpdateValue,
					CalendarComboState.DroppedDown,
					CalendarComboState.None,
					SpecialKeys.All,
					0),

				// F4
				new KeyActionMapping( Keys.F4,
					CalendarComboAction.ToggleDropDown,
					CalendarComboState.None,
					CalendarComboState.None,
					SpecialKeys.All,
					0)
            };

            // Entries are added in the order listed. Keys used by several entries are kept apart
            // by state. Plain Up moves back a week while DroppedDown is set, but spins while it is
            // clear. Escape first closes a displayed month popup, and only once
            // MonthPopupDisplayed is clear does it cancel the drop-down. Ctrl+Home and Ctrl+End
            // are further blocked when the active day is already the first or last visible day in
            // its month. Enter toggles the day while dropped down, through two entries that differ
            // only in whether AutoCloseUp is required or forbidden, and updates the value
            // otherwise.
            foreach ( KeyActionMapping mapping in mappings )
                this.Add( mapping );
        }

        #endregion //LoadDefaultMappings


        #region Indexer

        /// <summary>
        /// Returns/sets the item at the specified index.
        /// </summary>
        /// <param name="index"></param>
        public KeyActionMapping this[ int index ]
        {
            get
            {
                // Runs the base load check before any read; the setter, GetEnumerator and
                // IsActionAllowed apply the same guard.
                this.VerifyMappingsAreLoaded( );

                // The explicit cast throws InvalidCastException if the stored item is not a
                // KeyActionMapping.
                return (KeyActionMapping)this.GetItem( index );
            }
            set
            {
                // The same load check as the getter, applied before the write.
                this.VerifyMappingsAreLoaded( );

                // Writes straight into the base List instead of calling Add, so the value replaces
                // the entry at that position rather than being appended.
                this.List[index] = value;
            }
        }

        #endregion //Indexer

        #region GetEnumerator

        /// <summary>
        /// Returns an enumerator that can be used to iterate through a collection.
        /// </summary>
        /// <returns></returns>
        public KeyActionMappingEnumerator GetEnumerator( )
        {
            // Applies the same load check as the indexer before an enumerator is created over the
            // collection.
            this.VerifyMappingsAreLoaded( );

            // Because C# foreach binds to a public GetEnumerator by pattern, returning this typed
            // enumerator lets a foreach over the collection yield KeyActionMapping items without
            // casts.
            return new KeyActionMappingEnumerator( this );
        }
        #endregion //GetEnumerator

        #region IsActionAllowed

        /// <summary>
        /// Determines it the specified action is supported when the control
        /// is in a certain state.
        /// </summary>
        /// <param name="actionCode">Action code</param>
        /// <param name="currentState">Current control state</param>
        /// <returns>True if the action can be performed when the control is in the specified state.</returns>
        public bool IsActionAllowed( CalendarComboAction actionCode, CalendarComboState currentState )
        {
            // The load check still runs, even though the switch below decides from currentState
            // alone and never reads the entries.
            this.VerifyMappingsAreLoaded( );

            // Most cases hand IsAllowed a set of flags that must all be present and a set of which
            // none may be present. These sets largely mirror the state columns of the default key
            // table.
            switch ( actionCode )
            {
                #region CancelCloseUp

                case CalendarComboAction.CancelCloseUp:
                {
                    // Cancelling needs the drop-down open with no month popup over it. With both
                    // flags set, the Escape entry that matches in the key table is CloseMonthPopup
                    // instead.
                    return this.IsAllowed( currentState,
                        CalendarComboState.DroppedDown,
                        CalendarComboState.MonthPopupDisplayed );
                }

                #endregion //CancelCloseUp

                #region FirstVisibleDayOfWeek/LastVisibleDayOfWeek/FirstDayOfMonth/LastDayOfMonth/PreviousDay/NextDay/ScrollPrevious/ScrollNext/FirstVisibleDay/LastVisibleDay/SameDayInPreviousMonth/SameDayInNextMonth

                // All day, week and month navigation actions, with or without KeepSelection, share
                // one rule. The extra ActiveDayIsFirstVisibleDayInMonth and
                // ActiveDayIsLastVisibleDayInMonth conditions appear only in the key and
                // action-state tables, not here.
                case CalendarComboAction.FirstVisibleDayOfWeek:
                case CalendarComboAction.LastVisibleDayOfWeek:
                case CalendarComboAction.FirstVisibleDayOfWeekKeepSelection:
                case CalendarComboAction.LastVisibleDayOfWeekKeepSelection:
                case CalendarComboAction.SameDayInPreviousWeek:
                case CalendarComboAction.SameDayInNextWeek:
                case CalendarComboAction.SameDayInPreviousWeekKeepSelection:
                case CalendarComboAction.SameDayInNextWeekKeepSelection:
                case CalendarComboAction.FirstDayOfMonth:
                case CalendarComboAction.LastDayOfMonth:
                case CalendarComboAction.FirstDayOfMonthKeepSelection:
                case CalendarComboAction.LastDayOfMonthKeepSelection:
                case CalendarComboAction.PreviousDay:
                case CalendarComboAction.NextDay:
                case CalendarComboAction.PreviousDayKeepSelection:
                case CalendarComboAction.NextDayKeepSelection:
                case CalendarComboAction.ScrollPrevious:
                case CalendarComboAction.ScrollNext:
                case CalendarComboAction.FirstVisibleDay:
                case CalendarComboAction.LastVisibleDay:
                case CalendarComboAction.FirstVisibleDayKeepSelection:
                case CalendarComboAction.LastVisibleDayKeepSelection:
                case CalendarComboAction.SameDayInPreviousMonth:
                case CalendarComboAction.SameDayInNextMonth:
                case CalendarComboAction.SameDayInPreviousMonthKeepSelection:
                case CalendarComboAction.SameDayInNextMonthKeepSelection:
                {
                    // For example, ActiveDay|VisibleMonths|DroppedDown gives true. Adding
                    // MonthPopupDisplayed gives false through the forbidden set. Removing
                    // VisibleMonths gives false through the required set.
                    return this.IsAllowed( currentState,
                        CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
                        CalendarComboState.MonthPopupDisplayed );
                }

                #endregion //FirstVisibleDayOfWeek/LastVisibleDayOfWeek/FirstDayOfMonth/LastDayOfMonth/PreviousDay/NextDay/ScrollPrevious/ScrollNext/FirstVisibleDay/LastVisibleDay/SameDayInPreviousMonth/SameDayInNextMonth

                #region CloseMonthPopup

                case CalendarComboAction.CloseMonthPopup:
                {
                    // Only an open month popup is needed, and nothing is forbidden, so every other
                    // flag is ignored.
                    return this.IsAllowed( currentState,
                        CalendarComboState.MonthPopupDisplayed,
                        CalendarComboState.None );
                }

                #endregion //CloseMonthPopup

                #region ToggleDaySelection

                case CalendarComboAction.ToggleDaySelection:
                {
                    // The first test is the navigation rule, which applies when a day is active in
                    // visible months inside an open drop-down.
                    if ( this.IsAllowed( currentState,
                        CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
                        CalendarComboState.MonthPopupDisplayed ) )
                    {
                        // Satisfying the stricter navigation rule is enough, so the looser rule
                        // below is not consulted.
                        return true;
                    }
                    else
                    {
                        // Otherwise an open drop-down with no month popup is enough, even without
                        // ActiveDay or VisibleMonths. This matches the Enter entries, which
                        // require only DroppedDown.
                        return this.IsAllowed( currentState, CalendarComboState.DroppedDown, CalendarComboState.MonthPopupDisplayed );
                    }

                }

                #endregion //ToggleDaySelection

                #region CloseUp

                case CalendarComboAction.CloseUp:
                {
                    // Needs only DroppedDown. The Tab entry mapped to CloseUp in the key table
                    // additionally requires MonthPopupDisplayed.
                    return this.IsAllowed( currentState,
                        CalendarComboState.DroppedDown,
                        CalendarComboState.None );
                }

                #endregion //CloseUp

                #region DropDown/PreviousControl/NextControl

                case CalendarComboAction.DropDown:
                case CalendarComboAction.PreviousControl:
                case CalendarComboAction.NextControl:
                {
                    // True exactly when DroppedDown is clear, so for example a state of None
                    // returns true. MonthPopupDisplayed is not examined in this case.
                    return ( currentState & CalendarComboState.DroppedDown ) == 0;
                }

                #endregion //DropDown/PreviousControl/NextControl

                #region ToggleDropDown/SpinUp/SpinDown/UpdateValue

                case CalendarComboAction.ToggleDropDown:
                case CalendarComboAction.SpinUp:
                case CalendarComboAction.SpinDown:
                case CalendarComboAction.UpdateValue:
                    // These actions carry no state condition here. In the key table, Up, Down and
                    // Enter reach SpinUp, SpinDown and UpdateValue only while DroppedDown is
                    // clear, while Alt+Up, Alt+Down and F4 toggle the drop-down in any state.
                    return true;

                #endregion //ToggleDropDown/SpinUp/SpinDown/UpdateValue

                default:
                    // Any other action, including a value outside the defined enum members, is
                    // reported as not allowed.
                    return false;
            }
        }

        /// <summary>
        /// Determines if the combo is in a specific state.
        /// </summary>
        /// <param name="currentState">Current state</param>
        /// <param name="requiredState">State combination from which all flags have to be set</param>
        /// <param name="disallowedState">State combination from which all flags cannot be set</param>
        /// <returns>True if the control is in the specific state</returns>
        private bool IsAllowed( CalendarComboState currentState,
            CalendarComboState requiredState,
            CalendarComboState disallowedState )
        {
            // Every required flag must be present. When requiredState is None this passes for any
            // state, since x & 0 equals 0. With required DroppedDown|ActiveDay and current
            // DroppedDown, the result is DroppedDown, which does not equal the required set, so
            // the method returns false.
            if ( ( currentState & requiredState ) != requiredState )
                return false;

            // No forbidden flag may be present. When disallowedState is None this always passes.
            // With forbidden MonthPopupDisplayed and a current state containing it, the result is
            // nonzero and the method returns false.
            if ( ( currentState & disallowedState ) != 0 )
                return false;

            // Both tests passed, so the state satisfies the rule.
            return true;
        }
        #endregion //IsActionAllowed

        #region CopyTo

		/// <summary>
		/// Copies a collection into a target array.
		/// </summary>
		/// <param name="array">The array where the items will be copied.</param>
		/// <param name="index">The index where the copying will begin.</param>
        public void CopyTo( KeyActionMapping[] array, int index )
		{
            // A typed overload that forwards to the base copy. Unlike the indexer, it performs no
            // load check first.
            base.CopyTo( array, index );
		}
		#endregion //CopyTo

        #region CreateActionStateMappingsCollection/ActionStateMapping

        /// <summary>
        /// Creates a collection of action state mappings.
        /// </summary>
        /// <returns>The new collection of action state mappings.</returns>
        protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // Each entry pairs an action with the state flags that must be clear and the flags
            // that must be set, in the same order as the key table. The values are cast to long,
            // the form in which the UIElement reports CurrentState. ToggleDropDown with None and
            // None carries no state restriction. ToggleDaySelection appears once for the
            // navigation state and once for each AutoCloseUp variant of the Enter entries.
            ActionStateMapping[] mappings = new ActionStateMapping[] {
                // PreviousDayKeepSelection
                new ActionStateMapping( CalendarComboAction.PreviousDayKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // PreviousDay
                new ActionStateMapping( CalendarComboAction.PreviousDay,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // NextDayKeepSelection
                new ActionStateMapping( CalendarComboAction.NextDayKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // NextDay
                new ActionStateMapping( CalendarComboAction.NextDay,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInPreviousWeekKeepSelection
                new ActionStateMapping( CalendarComboAction.SameDayInPreviousWeekKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInPreviousWeek
                new ActionStateMapping( CalendarComboAction.SameDayInPreviousWeek,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInNextWeekKeepSelection
                new ActionStateMapping( CalendarComboAction.SameDayInNextWeekKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInNextWeek
                new ActionStateMapping( CalendarComboAction.SameDayInNextWeek,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // FirstVisibleDayOfWeekKeepSelection
                new ActionStateMapping( CalendarComboAction.FirstVisibleDayOfWeekKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),
                
                // FirstVisibleDayOfWeek
                new ActionStateMapping( CalendarComboAction.FirstVisibleDayOfWeek,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),
                
                // LastVisibleDayOfWeekKeepSelection
                new ActionStateMapping( CalendarComboAction.LastVisibleDayOfWeekKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),
                
                // LastVisibleDayOfWeek
                new ActionStateMapping( CalendarComboAction.LastVisibleDayOfWeek,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),
                
                // FirstDayOfMonthKeepSelection
                new ActionStateMapping( CalendarComboAction.FirstDayOfMonthKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed|CalendarComboState.ActiveDayIsFirstVisibleDayInMonth),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),
                
                // LastDayOfMonthKeepSelection
                new ActionStateMapping( CalendarComboAction.LastDayOfMonthKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed|CalendarComboState.ActiveDayIsLastVisibleDayInMonth),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInPreviousMonthKeepSelection
                new ActionStateMapping( CalendarComboAction.SameDayInPreviousMonthKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInPreviousMonth
                new ActionStateMapping( CalendarComboAction.SameDayInPreviousMonth,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInNextMonthKeepSelection
                new ActionStateMapping( CalendarComboAction.SameDayInNextMonthKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // SameDayInNextMonth
                new ActionStateMapping( CalendarComboAction.SameDayInNextMonth,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // FirstVisibleDayKeepSelection
                new ActionStateMapping( CalendarComboAction.FirstVisibleDayKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // FirstVisibleDay
                new ActionStateMapping( CalendarComboAction.FirstVisibleDay,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // LastVisibleDayKeepSelection
                new ActionStateMapping( CalendarComboAction.LastVisibleDayKeepSelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // LastVisibleDay
                new ActionStateMapping( CalendarComboAction.LastVisibleDay,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // CloseUp
                new ActionStateMapping( CalendarComboAction.CloseUp,
                    (long)(CalendarComboState.None),
                    (long)(CalendarComboState.MonthPopupDisplayed|CalendarComboState.DroppedDown)),

                // PreviousControl
                new ActionStateMapping( CalendarComboAction.PreviousControl,
                    (long)(CalendarComboState.MonthPopupDisplayed|CalendarComboState.DroppedDown),
                    (long)(CalendarComboState.None)),

                // NextControl
                new ActionStateMapping( CalendarComboAction.NextControl,
                    (long)(CalendarComboState.MonthPopupDisplayed|CalendarComboState.DroppedDown),
                    (long)(CalendarComboState.None)),

                // ToggleDaySelection
                new ActionStateMapping( CalendarComboAction.ToggleDaySelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.ActiveDay|CalendarComboState.VisibleMonths|CalendarComboState.DroppedDown)),

                // CloseMonthPopup
                new ActionStateMapping( CalendarComboAction.CloseMonthPopup,
                    (long)(CalendarComboState.None),
                    (long)(CalendarComboState.MonthPopupDisplayed)),

                // CancelCloseUp
                new ActionStateMapping( CalendarComboAction.CancelCloseUp,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.DroppedDown)),

                // SpinUp
                new ActionStateMapping( CalendarComboAction.SpinUp,
                    (long)(CalendarComboState.DroppedDown),
                    (long)(CalendarComboState.None)),

                // SpinDown
                new ActionStateMapping( CalendarComboAction.SpinDown,
                    (long)(CalendarComboState.DroppedDown),
                    (long)(CalendarComboState.None)),

                // ToggleDropDown
                new ActionStateMapping( CalendarComboAction.ToggleDropDown,
                    (long)(CalendarComboState.None),
                    (long)(CalendarComboState.None)),

                // ToggleDropDown
                new ActionStateMapping( CalendarComboAction.ToggleDropDown,
                    (long)(CalendarComboState.None),
                    (long)(CalendarComboState.None)),

                // ToggleDaySelection
                new ActionStateMapping( CalendarComboAction.ToggleDaySelection,
                    (long)(CalendarComboState.AutoCloseUp|CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.DroppedDown)),

                // ToggleDaySelection
                new ActionStateMapping( CalendarComboAction.ToggleDaySelection,
                    (long)(CalendarComboState.MonthPopupDisplayed),
                    (long)(CalendarComboState.DroppedDown|CalendarComboState.AutoCloseUp)),

                // UpdateValue
                new ActionStateMapping( CalendarComboAction.UpdateValue,
                    (long)(CalendarComboState.DroppedDown),
                    (long)(CalendarComboState.None)),

                // ToggleDropDown
                new ActionStateMapping( CalendarComboAction.ToggleDropDown,
                    (long)(CalendarComboState.None),
                    (long)(CalendarComboState.None)),
            };

            // Wraps the array in the base collection type that the overridden factory must return.
            return new ActionStateMappingsCollection( mappings );
        }
		#endregion //CreateActionStateMappingsCollection/ActionStateMapping

        #region KeyActionMappingEnumerator class

        /// <summary>
        /// An enumerator used to iterate through a collection of KeyActionMapping instances.
        /// </summary>
        public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Initializes a new instance of the KeyActionMappingEnumerator class.
            /// </summary>
            /// <param name="mappings"></param>
            public KeyActionMappingEnumerator( KeyActionMappings mappings )
                : base( mappings )
            {
            }

            /// <summary>
            /// Returns the current key action mapping.
            /// </summary>
            public KeyActionMapping Current
            {
                get
                {
                    // Casting to IEnumerator reaches the base's untyped Current. Calling
                    // this.Current here would call this property again and recurse. The cast to
                    // KeyActionMapping throws InvalidCastException if an item of another type is
                    // stored.
                    return (KeyActionMapping)((IEnumerator)this).Current;
                }
            }
        }
        #endregion //KeyActionMappingEnumerator class
    }

    #endregion //KeyActionMappings class
}
