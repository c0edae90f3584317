using System;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Base class for event arguments of event sources that can be spell checked.
	/// </summary>
	public abstract class SpellCheckTargetEventArgs : System.EventArgs
	{
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private object spellCheckTarget;

		/// <summary>
		/// Creates a new SpellCheckTargetEventArgs instance.
		/// </summary>
		/// <param name="spellCheckTarget">The event source.</param>
		protected SpellCheckTargetEventArgs( object spellCheckTarget )
		{
			// No null check here, so derived arguments may carry a null target.
			this.spellCheckTarget = spellCheckTarget;
		}

		/// <summary>
		/// Returns the object that raised the event.
		/// </summary>
		public object SpellCheckTarget
		{
			get { return this.spellCheckTarget; }
		}
	}
}
