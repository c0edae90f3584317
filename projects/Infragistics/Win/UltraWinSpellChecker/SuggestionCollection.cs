#region Using directives

using System;
using System.Collections;
using System.Diagnostics;

#endregion

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Read only collection of strings
	/// </summary>
	[DebuggerDisplay("Count = {InnerList.Count}")]
	public class SuggestionCollection : ReadOnlyCollectionBase 
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SuggestionCollection"/> class.
		/// </summary>
		/// <param name="suggestions">List of words to include</param>
		public SuggestionCollection( ICollection suggestions ) 
		{
			// A null source is rejected here; an empty collection gives an empty, valid
			// collection.
			if ( suggestions == null )
				throw new ArgumentNullException( "suggestions" );

			// Every element is cast to string, so a source holding any other type throws
			// InvalidCastException partway through the loop. Duplicates are dropped and first-seen
			// order is kept; for example a, b, a becomes a, b. Contains is a linear scan, so
			// building the collection costs quadratic time in the number of suggestions.
			foreach ( string s in suggestions ) 
			{
				if ( !InnerList.Contains( s ) )
					InnerList.Add( s );
			}
		}

		#endregion Constructor 

		#region Properties

		#region Item [ int index ]
		/// <summary>
		/// Gets the <see cref="String"/> at the specified index.
		/// </summary>
		public string this [ int index ] 
		{
			get 	
			{
				// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the
				// inner list.
				return ( string )InnerList[ index ]; 
			}
		}
		#endregion Item [ int index ]
		#endregion Properties

		#region Methods

		#region CopyTo( string[] array, int index )
		/// <summary>
		/// Copies the elements of the collection to an array, starting at a particular array index.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo( string[] array, int index ) 
		{
			( ( ICollection )this ).CopyTo( array, index );
		}
		#endregion CopyTo( string[] array, int index )

		#endregion Methods
	}
}
