using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// An object that determines which SpellChecker events are enabled, disabled, and in progress.
	/// </summary>
	/// <remarks>
	/// UltraSpellChecker raises events for user interaction with the Spell Checker. The EventManager
	/// class is responsible for managing the active state of events. 
	/// </remarks>
	/// <seealso cref="UltraSpellChecker"/>
	public class SpellCheckerEventManager : EventManagerBase
	{
		/// <summary>
		/// Held only so the internal SpellChecker property can hand back the owning control; the
		/// event state itself lives in the base class.
		/// </summary>
		private UltraSpellChecker ultraSpellChecker;

		/// <summary>
		/// Creates a UltraSpellChecker event manager.
		/// </summary>
		public SpellCheckerEventManager( UltraSpellChecker ultraSpellChecker ) : 
			base( 8 )
		{
			this.ultraSpellChecker = ultraSpellChecker;					
		}

		/// <summary>
		/// Returns the SpellChecker
		/// </summary>
		internal UltraSpellChecker SpellChecker
		{
			get { return this.ultraSpellChecker; }
		}

		/// <summary>
		/// These overloads cast the enum to int, so each SpellCheckerEventIds value must fit within
		/// the eight slots passed to the base constructor.
		/// </summary>
		public bool InProgress( SpellCheckerEventIds eventid )		{ return base.InProgress( (int)eventid ); }
		public bool IsEnabled( SpellCheckerEventIds eventid )		{ return base.IsEnabled( (int)eventid ); }
		public void SetEnabled( SpellCheckerEventIds eventid, bool enabled ) { base.SetEnabled( (int)eventid, enabled ); }

		/// <summary>
		/// Only AllEvents is a known group; any other value reports false rather than throwing.
		/// </summary>
		public bool IsEnabled( SpellCheckerEventGroups group )
		{
			switch ( group )
			{
				case SpellCheckerEventGroups.AllEvents:
					return this.AllEventsEnabled;

				default: 
					return false;
			}
		}

		/// <summary>
		/// Groups other than AllEvents are ignored without error, so the call has no effect for
		/// them.
		/// </summary>
		public void SetEnabled( SpellCheckerEventGroups group, bool enabled )
		{
			switch ( group )
			{
				case SpellCheckerEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					return;
			}
		}

		internal void IncrementInProgress( SpellCheckerEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( SpellCheckerEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

		/// <summary>
		/// Firing depends only on the enabled flag; an event already in progress may still fire
		/// again.
		/// </summary>
		internal bool CanFireEvent( SpellCheckerEventIds eventid )
		{
			return this.IsEnabled( eventid );
		}
	}

}
