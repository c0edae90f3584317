/*
 * Holds the key bindings for the multi-month view and supplies its default bindings and per-action
 * state rules. The constructor passes the number of defined MonthViewMultiAction values to the
 * base collection. LoadDefaultMappings builds a fixed table of key, action, state and modifier
 * rules and appends each row. CreateActionStateMappingsCollection is a separate table that pairs
 * each action with state values only, with no keys. The typed indexer and GetEnumerator both run
 * VerifyMappingsAreLoaded before touching the items, and the nested enumerator casts each item
 * back to KeyActionMapping.
 */
using System;

using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region KeyActionMappings Class

	/// <summary>
	/// A strongly typed collection of <see cref="KeyActionMapping"/> objects.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>KeyActionMappings</b> correspond to one or more keystrokes (e.g. a <b>'A'</b> key and/or <b>'Ctrl'</b> key) and there is one for each possible <see cref="MonthViewMultiAction"/> that can be performed by a control. By default, there will be a list of <b>KeyActionMappings</b> for an <b>UltraMonthViewMulti</b> that contains 1
	/// mapping for each possible <b>MonthViewMultiAction</b>.
	/// </para>
	/// </remarks>
	/// <seealso cref="KeyActionMapping"/>
	/// <seealso cref="KeyActionMappingBase"/>
	/// <seealso cref="KeyActionMappingsBase"/>
	/// <seealso cref="MonthViewMultiAction"/>
	/// <seealso cref="UltraMonthViewMultiBase.ActionKeyMappings"/>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor

		/// <summary>
		/// A public constructor that also specifies the max total count of <see cref="KeyActionMapping"/> objects (one for each possible <see cref="MonthViewMultiAction"/>).
		/// </summary>
		public KeyActionMappings( ) : base( Enum.GetValues( typeof( MonthViewMultiAction ) ).Length )
		{
		}

		#endregion Constructor

		#region Methods

		#region Base Class Overrides
	
		#region LoadDefaultMappings

		/// <summary>
		/// Initializes the object and loads all of the default mappings
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each row reads: key, action, states that must be absent, states that must all be
			// present, modifiers that must be absent, modifiers that must all be present. Keys
			// shared by several rows are told apart by their modifiers. For example, a plain Left
			// matches PreviousDay, because neither Ctrl nor Alt is pressed and none is required.
			// Ctrl+Left fails PreviousDay, which disallows Ctrl, and matches
			// PreviousDayKeepSelection, which requires Ctrl and disallows only Alt. Alt+Left
			// matches neither row.
			KeyActionMapping[] defaultMappings = new KeyActionMapping[] {
				new KeyActionMapping( System.Windows.Forms.Keys.Left			, MonthViewMultiAction.PreviousDay						, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Right			, MonthViewMultiAction.NextDay							, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Left			, MonthViewMultiAction.PreviousDayKeepSelection			, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),
				new KeyActionMapping( System.Windows.Forms.Keys.Right			, MonthViewMultiAction.NextDayKeepSelection				, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),

				new KeyActionMapping( System.Windows.Forms.Keys.Up				, MonthViewMultiAction.SameDayInPreviousWeek			, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Down			, MonthViewMultiAction.SameDayInNextWeek				, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Up				, MonthViewMultiAction.SameDayInPreviousWeekKeepSelection, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),
				new KeyActionMapping( System.Windows.Forms.Keys.Down			, MonthViewMultiAction.SameDayInNextWeekKeepSelection	, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),

				new KeyActionMapping( System.Windows.Forms.Keys.Up				, MonthViewMultiAction.ScrollPrevious					, MonthViewMultiState.None		, MonthViewMultiState.VisibleMonths												, SpecialKeys.Shift						, SpecialKeys.Alt ),
				new KeyActionMapping( System.Windows.Forms.Keys.Down			, MonthViewMultiAction.ScrollNext						, MonthViewMultiState.None		, MonthViewMultiState.VisibleMonths												, SpecialKeys.Shift						, SpecialKeys.Alt ),

				new KeyActionMapping( System.Windows.Forms.Keys.Home			, MonthViewMultiAction.FirstVisibleDayOfWeek			, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.End				, MonthViewMultiAction.LastVisibleDayOfWeek				, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Home			, MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),
				new KeyActionMapping( System.Windows.Forms.Keys.End				, MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),

				new KeyActionMapping( System.Windows.Forms.Keys.Home			, MonthViewMultiAction.FirstDayOfMonth					, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl						, SpecialKeys.Alt ),
				new KeyActionMapping( System.Windows.Forms.Keys.End				, MonthViewMultiAction.LastDayOfMonth					, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl						, SpecialKeys.Alt ),
				new KeyActionMapping( System.Windows.Forms.Keys.Home			, MonthViewMultiAction.FirstDayOfMonthKeepSelection		, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.None						, SpecialKeys.Ctrl | SpecialKeys.Alt ),
				new KeyActionMapping( System.Windows.Forms.Keys.End				, MonthViewMultiAction.LastDayOfMonthKeepSelection		, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.None						, SpecialKeys.Ctrl | SpecialKeys.Alt ),

				new KeyActionMapping( System.Windows.Forms.Keys.Prior			, MonthViewMultiAction.SameDayInPreviousMonth			, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Next			, MonthViewMultiAction.SameDayInNextMonth				, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Prior			, MonthViewMultiAction.SameDayInPreviousMonthKeepSelection	, MonthViewMultiState.None	, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),
				new KeyActionMapping( System.Windows.Forms.Keys.Next			, MonthViewMultiAction.SameDayInNextMonthKeepSelection	, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),

				new KeyActionMapping( System.Windows.Forms.Keys.Prior			, MonthViewMultiAction.FirstVisibleDay					, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl						, SpecialKeys.Alt ),
				new KeyActionMapping( System.Windows.Forms.Keys.Next			, MonthViewMultiAction.LastVisibleDay					, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Ctrl						, SpecialKeys.Alt ),
				new KeyActionMapping( System.Windows.Forms.Keys.Prior			, MonthViewMultiAction.FirstVisibleDayKeepSelection		, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.None						, SpecialKeys.Ctrl | SpecialKeys.Alt ),
				new KeyActionMapping( System.Windows.Forms.Keys.Next			, MonthViewMultiAction.LastVisibleDayKeepSelection		, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.None						, SpecialKeys.Ctrl | SpecialKeys.Alt ),

				new KeyActionMapping( System.Windows.Forms.Keys.Tab				, MonthViewMultiAction.PreviousControl					, MonthViewMultiState.None		, MonthViewMultiState.None				, SpecialKeys.Ctrl | SpecialKeys.Alt	, SpecialKeys.Shift ),
				new KeyActionMapping( System.Windows.Forms.Keys.Tab				, MonthViewMultiAction.NextControl						, MonthViewMultiState.None		, MonthViewMultiState.None				, SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift				, SpecialKeys.None ),
				new KeyActionMapping( System.Windows.Forms.Keys.Space			, MonthViewMultiAction.ToggleDaySelection				, MonthViewMultiState.None		, MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths				, SpecialKeys.Alt						, SpecialKeys.Ctrl ),

				new KeyActionMapping( System.Windows.Forms.Keys.Escape			, MonthViewMultiAction.CloseMonthPopup					, MonthViewMultiState.None		, MonthViewMultiState.MonthPopupDisplayed												, SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift	, SpecialKeys.None ),
			};
			// Rows are appended one at a time in table order through the collection's Add, so rows
			// that share a key stay in the order listed above.
			for ( int i = 0; i < defaultMappings.Length; i++ )
				this.Add( defaultMappings[i] );
		}

		#endregion LoadDefaultMappings

		#region this[ int ]

		/// <summary>
		/// Returns the <see cref="KeyActionMapping"/> at the specified index.
		/// </summary>
		public new KeyActionMapping this[ int index ]
		{
			// The getter and the setter both start with the same VerifyMappingsAreLoaded call that
			// GetEnumerator makes. Indexed reads, indexed writes and enumeration therefore all run
			// that check before using the items.
			get
			{
				this.VerifyMappingsAreLoaded();
				// GetItem returns an untyped item, and the cast turns it back into a
				// KeyActionMapping. The cast throws InvalidCastException if the slot holds any
				// other type.
				return (KeyActionMapping)this.GetItem(index);
			}
			// The value parameter is typed KeyActionMapping, so a caller using this indexer cannot
			// store another type. That keeps the cast in the getter valid for slots written this
			// way.
			set 
			{
				this.VerifyMappingsAreLoaded();
				// The item is written straight into the underlying List at the given index rather
				// than through Add. The slot is replaced in place, and the count of items does not
				// change.
				this.List[ index ] = value;
			}
		} 

		#endregion this[ int ]

		#region GetEnumerator

		/// <summary>
		/// Returns a strongly typed <b>Enumerator</b> for the collection.
		/// </summary>
		public new KeyActionMappingEnumerator GetEnumerator()
		{
			// The same check runs here as in the indexer, before the enumerator is built over the
			// items.
			this.VerifyMappingsAreLoaded( );

			// A new enumerator is created on each call. Because this method hides the base
			// GetEnumerator, a foreach over a variable typed as KeyActionMappings binds to this
			// method. Its Current is then typed as KeyActionMapping, with no cast needed in the
			// loop body.
			return new KeyActionMappingEnumerator( this );
		} 

		#endregion GetEnumerator

		#region CopyTo

		/// <summary>
		/// Copies the contents of the collection into an existing array.
		/// </summary>
		public void CopyTo( KeyActionMapping[] array, int index )
		{
			// The typed overload only forwards to the base CopyTo. Its parameter type limits
			// callers to KeyActionMapping arrays, and index is the starting position in that
			// array.
			base.CopyTo( array, index );
		} 

		#endregion CopyTo

		#region CreateActionStateMappingsCollection
		
		/// <summary>
		/// Creates a collection that defines the minimum state required for a specific action.
		/// </summary>
		/// <returns>Returns an ActionStateMappingsCollection that defines the minimum mappings of action to state.</returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each entry pairs one action with two state values: None, followed by the combined
			// state flags for that action. These values match the disallowed and required states
			// that LoadDefaultMappings gives the same action. For example, ScrollPrevious uses
			// None and VisibleMonths in both tables, and CloseMonthPopup uses None and
			// MonthPopupDisplayed. A change to an action's state rule in one table has a matching
			// entry in the other to compare against.
			ActionStateMapping [ ] defMapping = 
			{
				// MonthViewMulti State to Action Mappings
				//
				new ActionStateMapping( MonthViewMultiAction.PreviousDay				, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.NextDay					, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.PreviousDayKeepSelection	, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.NextDayKeepSelection		, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousWeek			, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.SameDayInNextWeek				, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousWeekKeepSelection, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.SameDayInNextWeekKeepSelection	, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.ScrollPrevious			, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.ScrollNext				, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.FirstVisibleDayOfWeek				, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.LastVisibleDayOfWeek				, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection	, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection	, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.FirstDayOfMonth				, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.LastDayOfMonth					, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.FirstDayOfMonthKeepSelection	, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.LastDayOfMonthKeepSelection	, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousMonth					, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.SameDayInNextMonth						, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.SameDayInPreviousMonthKeepSelection	, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.SameDayInNextMonthKeepSelection		, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.FirstVisibleDay			, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.LastVisibleDay				, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.FirstVisibleDayKeepSelection, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),
				new ActionStateMapping( MonthViewMultiAction.LastVisibleDayKeepSelection, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.PreviousControl, (long)MonthViewMultiState.None, (long)MonthViewMultiState.None ),
				new ActionStateMapping( MonthViewMultiAction.NextControl, (long)MonthViewMultiState.None, (long)MonthViewMultiState.None ),

				new ActionStateMapping( MonthViewMultiAction.ToggleDaySelection, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths )),

				new ActionStateMapping( MonthViewMultiAction.CloseMonthPopup, (long)MonthViewMultiState.None, (long)( MonthViewMultiState.MonthPopupDisplayed )),
			};
			// A new collection is built from the array on every call, so no instance is kept
			// between calls. Calls to this method come through the base class, which this
			// protected override serves.
			return new ActionStateMappingsCollection( defMapping );
		}
		#endregion CreateActionStateMappingsCollection

		#endregion Base Class Overrides

		#endregion Methods
		#region KeyActionMappingEnumerator Class

		/// <summary>
		/// Strongly typed <see cref="KeyActionMapping"/> <i>Enumerator</i>.
		/// </summary>
		/// <seealso cref="KeyActionMapping" />
		public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor

			/// <summary>
			/// Returns a strongly typed enumerator for the <see cref="KeyActionMappings"/> collection.
			/// </summary>
			public KeyActionMappingEnumerator(KeyActionMappings mappings) : base(mappings)
			{
			}
			#endregion Constructor

			#region Properties

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public KeyActionMapping Current
			{
				// The getter relies on the base enumerator's position. It reads the item through
				// the non-generic IEnumerator interface and casts it to KeyActionMapping.
				get  
				{
					// The cast to System.Collections.IEnumerator is needed because this property
					// hides the inherited Current. Writing this.Current here would refer back to
					// this same property and recurse without end. An item that is not a
					// KeyActionMapping makes the cast throw.
					return (KeyActionMapping)((System.Collections.IEnumerator)this).Current ;
				}
			}
			#endregion Properties
		}
		#endregion KeyActionMappingEnumerator Class
	}
	#endregion KeyActionMappings Class
}
