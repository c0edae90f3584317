using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// A collection of KeyActionMapping objects.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		#region Constructors

		/// <summary>
        /// Constructor for the KeyActionMappings class.
        /// </summary>
        public KeyActionMappings() : base( 75 ) { }

        #endregion //Constructors

        #region LoadDefaultMappings

        /// <summary>
        /// Loads the following default key action mappings. Call LoadMappings(KeyActionMappings mappings) to override the existing mappings with a custom set.
        /// </summary>
        public override void LoadDefaultMappings()
        {
            // we need pass an enumeration member and state action mappings to differentiate
            // between privately implemented actions. The enumeration member is used when the action 
            // is called externally from the control we should pass a pubicly exposed action.  States
            // help us distinquish between display and maintenance modes by disallowing an action if
            // a state is true or requiring an action if state is required.

            // Additionaly, when one or more special keys are pressed, various actions which use those keys
            // can be controlled by passing a combination of the Ctrl, Alt and Shift keys to the last 2 parameters.
            //
            // ------------------------------------------------------------------------------------------
            KeyActionMapping[] mappings = new KeyActionMapping[] {

				new KeyActionMapping(Keys.Right, UltraMonthViewSingleAction.NextDay, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day | UltraMonthViewSingleState.NextDayIsInMinMaxRange, 
					SpecialKeys.Alt, SpecialKeys.None),

				new KeyActionMapping(Keys.Left, UltraMonthViewSingleAction.PreviousDay, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day | UltraMonthViewSingleState.PreviousDayIsInMinMaxRange, 
					SpecialKeys.Alt, SpecialKeys.None),

				new KeyActionMapping(Keys.Up, UltraMonthViewSingleAction.SameDayOfWeekInPreviousWeek,  
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt, SpecialKeys.None),

				new KeyActionMapping(Keys.Down, UltraMonthViewSingleAction.SameDayOfWeekInNextWeek, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt, SpecialKeys.None),

				new KeyActionMapping(Keys.Home, UltraMonthViewSingleAction.FirstDayInWeek, 
					UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.DayFirstInWeek, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt, SpecialKeys.None),

				new KeyActionMapping(Keys.End, UltraMonthViewSingleAction.LastDayInWeek, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt, SpecialKeys.None),

				new KeyActionMapping(Keys.PageUp, UltraMonthViewSingleAction.ScrollUpByLargeChange, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt, SpecialKeys.None), 

				new KeyActionMapping(Keys.PageDown, UltraMonthViewSingleAction.ScrollDownByLargeChange, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt, SpecialKeys.None),

				new KeyActionMapping(Keys.Tab, UltraMonthViewSingleAction.NextActivityByTab,										
					UltraMonthViewSingleState.None, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt | SpecialKeys.Shift, 
					SpecialKeys.None),

				new KeyActionMapping(Keys.Tab, UltraMonthViewSingleAction.PreviousActivityByTab,
					UltraMonthViewSingleState.None, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt, 
					SpecialKeys.Shift),

				new KeyActionMapping(Keys.Space, UltraMonthViewSingleAction.ToggleDaySelection, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day, 
					SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl),

				new KeyActionMapping(Keys.F2, UltraMonthViewSingleAction.EnterEditMode, 
					UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.ActivityIsLocked, 
					UltraMonthViewSingleState.Day,
					SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),

				new KeyActionMapping(Keys.Escape, UltraMonthViewSingleAction.ExitEditModeAndCancelChanges, 
					UltraMonthViewSingleState.None, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),

				new KeyActionMapping(Keys.Enter, UltraMonthViewSingleAction.DisplayAppointmentDialog, 
					UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.PivotItemIsDay,
					UltraMonthViewSingleState.PivotItemIsActivity | UltraMonthViewSingleState.SelectedAppointments |
					UltraMonthViewSingleState.AutoAppointmentDialogEnabled, 
					SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),

				new KeyActionMapping(Keys.Enter, UltraMonthViewSingleAction.ExitEditModeAndSaveChanges, 
					UltraMonthViewSingleState.NoteInEditMode, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None),

				new KeyActionMapping(Keys.Enter, UltraMonthViewSingleAction.AddNewAppointment, 
					UltraMonthViewSingleState.ActivityInEditMode, 
					UltraMonthViewSingleState.Day | UltraMonthViewSingleState.NoSelectedActivities, 
					SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None), 

				new KeyActionMapping(Keys.Delete, UltraMonthViewSingleAction.RemoveSelectedActivities,
					UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.PivotItemIsDay,
					UltraMonthViewSingleState.PivotItemIsActivity,
					SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift, SpecialKeys.None)



			};
            // ------------------------------------------------------------------------------------------

			// add to our collection
			foreach(KeyActionMapping mapping in mappings)
            {
				// Order matters where one key has several mappings: Tab appears twice, told apart
				// only by Shift, and Enter three times, told apart by edit mode and pivot item
				// state, so the required and disallowed states must stay mutually exclusive across
				// those entries.
				this.Add( mapping );
            }

        }

        #endregion //LoadDefaultMappings	
	
        #region Overloaded Properties

        /// <summary>
        /// Gets or sets an KeyActionMapping at an index.
        /// </summary>
        public new KeyActionMapping this[int index]
        {
            get
            {
                // Indexing first makes sure the default mappings are loaded, so the first access
                // on a new collection never sees it empty.
                this.VerifyMappingsAreLoaded();

                return (KeyActionMapping)this.GetItem(index);
            }
            set
            {
                this.VerifyMappingsAreLoaded(); 

                // The setter writes the raw list without type checks beyond the declared parameter
                // type, so only KeyActionMapping values reach it.
                this.List[index] = value;
            }
        }

        #endregion //Overloaded Properties

        #region Methods

        #region GetEnumerator

		/// <summary>
		/// Returns an KeyActionMappingEnumerator that can be used to iterate through the collection.
		/// </summary>
		/// <returns>An KeyActionMappingEnumerator for the entire collection</returns>
		new public KeyActionMappingEnumerator GetEnumerator()
		{
			// Loads defaults before enumerating so a fresh collection enumerates the default
			// mappings rather than nothing.
			this.VerifyMappingsAreLoaded();
			return new KeyActionMappingEnumerator( this ); 
		}

        #endregion // GetEnumerator

        #region CopyTo
        
        /// <summary>
        /// Copies the elements of this array to a specified array starting at a specified destination array index.
        /// </summary>
        /// <param name="array">KeyActionMapping Items</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(KeyActionMapping[] array, int index)
        {
            // The cast to Array routes to the untyped base copy; the typed signature only narrows
            // what callers may pass.
            base.CopyTo(array, index);
        }

        #endregion // CopyTo

        /// <summary>
        /// Enumerator for KeyActionMappings.
        /// </summary>
        public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
        {
			/// <summary>
			/// Constructor for the KeyActionMappingEnumerator object.
			/// </summary>
			/// <param name="mappings"></param>
			public KeyActionMappingEnumerator( KeyActionMappings mappings ) : base( mappings ) { }

            /// <summary>
            /// Strongly typed current object.
            /// </summary>
            public KeyActionMapping Current
            {
                // Casts the untyped current item; valid only while every item in the collection is
                // a KeyActionMapping.
                get { return (KeyActionMapping)((IEnumerator)this).Current; }
            }
        }

        #endregion //Methods

		#region CreateActionStateMappingsCollection
		
		/// <summary>
		/// Creates and initializes the action to state mappings collection
		/// </summary>
		/// <returns>The new created action to state mappings collection</returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each action here should carry the same disallowed and required states as its key
			// mapping, because this table is what governs actions invoked directly rather than
			// through a key. Some entries differ: NextDay and PreviousDay drop the min-max range
			// flags, and ExitEditModeAndSaveChanges does not disallow NoteInEditMode.
			ActionStateMapping[] map = new ActionStateMapping[] {
				// Left, Right
				new ActionStateMapping( UltraMonthViewSingleAction.NextDay, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)UltraMonthViewSingleState.Day ),

				new ActionStateMapping( UltraMonthViewSingleAction.PreviousDay, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)UltraMonthViewSingleState.Day ),

				// Up, Down keys
				new ActionStateMapping( UltraMonthViewSingleAction.SameDayOfWeekInPreviousWeek, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)UltraMonthViewSingleState.Day ),

				new ActionStateMapping( UltraMonthViewSingleAction.SameDayOfWeekInNextWeek, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)UltraMonthViewSingleState.Day ),

				// Home, End key
				new ActionStateMapping( UltraMonthViewSingleAction.FirstDayInWeek, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.DayFirstInWeek),
					(long)UltraMonthViewSingleState.Day ),

				new ActionStateMapping( UltraMonthViewSingleAction.LastDayInWeek, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode),
					(long)UltraMonthViewSingleState.Day ),

				// PageUp, PageDown keys
				new ActionStateMapping( UltraMonthViewSingleAction.ScrollUpByLargeChange, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)UltraMonthViewSingleState.Day ),

				new ActionStateMapping( UltraMonthViewSingleAction.ScrollDownByLargeChange, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)UltraMonthViewSingleState.Day ),

				// Tab, Shift+Tab
				new ActionStateMapping( UltraMonthViewSingleAction.NextActivityByTab, 
					(long)(UltraMonthViewSingleState.None), 
					(long)UltraMonthViewSingleState.Day ),

				new ActionStateMapping( UltraMonthViewSingleAction.PreviousActivityByTab,
					(long)(UltraMonthViewSingleState.None),
					(long)UltraMonthViewSingleState.Day ),

				// Space
				new ActionStateMapping( UltraMonthViewSingleAction.ToggleDaySelection, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)UltraMonthViewSingleState.Day ),

				//F2
				new ActionStateMapping( UltraMonthViewSingleAction.EnterEditMode, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.ActivityIsLocked),
					(long)UltraMonthViewSingleState.Day ),

				// Escape
				new ActionStateMapping( UltraMonthViewSingleAction.ExitEditModeAndCancelChanges, 
					(long)(UltraMonthViewSingleState.None),
					(long)UltraMonthViewSingleState.ActivityInEditMode ),

				// Enter
				new ActionStateMapping( UltraMonthViewSingleAction.DisplayAppointmentDialog, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.PivotItemIsDay), 
					(long)(UltraMonthViewSingleState.PivotItemIsActivity | UltraMonthViewSingleState.SelectedAppointments | UltraMonthViewSingleState.AutoAppointmentDialogEnabled) ),

				new ActionStateMapping( UltraMonthViewSingleAction.ExitEditModeAndSaveChanges, 
					(long)(UltraMonthViewSingleState.None), 
					(long)(UltraMonthViewSingleState.ActivityInEditMode) ),

				new ActionStateMapping( UltraMonthViewSingleAction.AddNewAppointment, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode), 
					(long)(UltraMonthViewSingleState.Day | UltraMonthViewSingleState.NoSelectedActivities) ),

				new ActionStateMapping( UltraMonthViewSingleAction.RemoveSelectedActivities, 
					(long)(UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.PivotItemIsDay), 
					(long)(UltraMonthViewSingleState.PivotItemIsActivity) )
			};

			// return our collection
			return new ActionStateMappingsCollection(map);
		}
		#endregion //CreateActionStateMappingsCollection

    }
}
