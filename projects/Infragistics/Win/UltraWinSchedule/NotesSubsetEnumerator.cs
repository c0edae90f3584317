using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Enumerator for a subset of notes.
	/// </summary>
	public class NotesSubsetEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor

		internal NotesSubsetEnumerator( NotesSubsetCollection notesSubset ) : base( notesSubset )
		{
		}
		
		#endregion //Constructor

		#region Current

		/// <summary>
		/// Returns the current note object from the enumerator
		/// </summary>
		public Note  Current 
		{
			get 
			{
				// Casts the base enumerator's current item to Note.
				return (Note)( ( (IEnumerator)this ).Current ); 
			}
		}

		#endregion // Current
	}
}
