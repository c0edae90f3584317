using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Enumerator for a collection of notes.
	/// </summary>
	public class NoteEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor

		// internal constructor
		internal NoteEnumerator( NotesCollection notes ) : base( notes )
		{
		}

		// internal constructor
		internal NoteEnumerator( SelectedNotesCollection notes ) : base( notes )
		{
		}
		
		#endregion //Constructor

		#region Public

		/// <summary>
		/// Returns the current note object from the enumerator
		/// </summary>
		public Note  Current 
		{
			get 
			{
				// This typed Current wraps the base IEnumerator.Current and casts it to Note.
				return (Note)( ( (IEnumerator)this ).Current ); 
			}
		}

		#endregion //Public
	}
}
