#region Using directives

using System;
using System.Windows.Forms;
using System.Diagnostics;

#endregion

namespace Infragistics.Win.UltraWinSpellChecker
{
	using TextBoundary = Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific.SimpleTextBoundary;
	
	/// <summary>
	/// Encapsulates information about text changes.
	/// </summary>
	/// <remarks>
	/// <p class="body">As the end user edits text in an UltraTextEditor object, the editor can notify client code
	/// how many characters were added or deleted and where those changes occurred in the text.</p>
	/// </remarks>
	[DebuggerDisplay("Start: {startChangeIndex}, End: {endChangeIndex}, Magnitude: {magnitude}")]
	public class TextChangeInfo
	{
		#region Constructor
		internal TextChangeInfo( int startChangeIndex, int endChangeIndex, int magnitude )
		{
			this.startChangeIndex = startChangeIndex;
			this.endChangeIndex = endChangeIndex;
			this.magnitude = magnitude;
		}
		#endregion //Constructor

		#region Adjust for word boundaries
		/// <summary>
		/// Adjusts the StartChangeIndex and EndChangeIndex to span to the word boundaries on either side of the change.
		/// </summary>
		/// <param name="textBoundary"></param>
		/// <param name="textLength"></param>
		internal void AdjustForWordBoundaries( TextBoundary textBoundary, int textLength )
		{
			if ( !textBoundary.IsBoundaryLeft( this.startChangeIndex ) )
			{
				this.startChangeIndex = TextChangeInfo.FindWordStart( textBoundary, this.startChangeIndex );
			}
            
			// The character after the change is tested, so a change that ends just before a
			// boundary is not extended.
			if ( !textBoundary.IsBoundaryRight( this.endChangeIndex + 1 ) )
			{
				// if the current and subsequent chracters are not a text boundary, then 'skip' to the end of the word.

				this.endChangeIndex = Math.Min( textLength - 1, TextChangeInfo.FindWordEnd( textBoundary, this.endChangeIndex, textLength ) );
			}
		}
		#endregion //Adjust for word boundaries

		#region FindWordEnd
		private static int FindWordEnd( TextBoundary textBoundary, int pos, int textLength )
		{
			// At or past the end of the text, the text length is returned as the end.
			if ( pos >= textLength )
				return textLength;

			int boundary = textBoundary.Following( pos );

			// A negative result from Following means no boundary was found; the text length is
			// returned in that case, so callers are given the end of the text.
			if ( boundary < 0 )
			{
				boundary = textLength;
			}
			else if ( !textBoundary.IsBoundaryRight( boundary ) )
				return TextChangeInfo.FindWordEnd( textBoundary, boundary, textLength );

			return boundary;
		}
		#endregion //FindWordEnd

		#region FindWordStart
		private static int FindWordStart( TextBoundary textBoundary, int pos )
		{
			if ( pos < 0 )
				return 0;

			// Mirrors FindWordEnd: moves backward until a left boundary is found, and uses 0 when
			// no earlier boundary exists.
			int boundary = textBoundary.Preceding( pos );

			if ( boundary < 0 )
			{
				boundary = 0;
			}
			else if ( !textBoundary.IsBoundaryLeft( boundary ) )
			{
				return TextChangeInfo.FindWordStart( textBoundary, boundary );
			}

			return boundary;
		}
		#endregion //FindWordStart

		#region GetChange

		/// <summary>
		/// Returns a <see cref="TextChangeInfo"/> object which represents the difference between two strings.
		/// </summary>
		/// <param name="newText">The edited text.</param>
		/// <param name="oldText">The previous version of the text.</param>
		/// <returns>A <see cref="TextChangeInfo"/> object.</returns>
		public static TextChangeInfo GetChange( string newText, string oldText )
		{
			if ( newText == null )
				throw new ArgumentNullException( "newText" );
			if ( oldText == null )
				throw new ArgumentNullException( "oldText" );

			// Equal texts give start 0, end 0 and magnitude 0.
			if ( newText == oldText )
				return new TextChangeInfo( 0, 0, 0 );

			int smallerStringLength = Math.Min( newText.Length, oldText.Length );

			// When either text is empty, the whole new text is taken as the change. For example,
			// from "" to "abc" gives start 0, end 3 and magnitude 3, where end equals the length
			// here rather than the last index.
			if ( 0 == smallerStringLength )
				return new TextChangeInfo(
					0,
					newText.Length,
					( newText.Length - oldText.Length ) );

			// Start by comparing from the end of the string towards the start 
			// of the string

			int last = -1;

			int k;
			for ( k=0; k < smallerStringLength; k++ )
			{
				// Scans from the end to find the last differing index in the new text. If the
				// shorter text is a suffix of the longer one, nothing differs and last becomes 0.
				if ( newText[ newText.Length - 1 - k] != oldText[ oldText.Length - 1 - k] )
				{
					last = newText.Length - 1 - k;
					break;
				}
			}

			if ( last == -1 )
				last = 0;
			
			// Now compare from the start of the string forwards
			int first = 0;

			// first stops at the first differing index, or at the shorter length when one text is
			// a prefix of the other.
			for ( ; first < smallerStringLength; first++ )
			{
				if ( newText[ first ] != oldText[ first ] )
					break;
			}

			int newLength = newText.Length;
			int oldLength = oldText.Length;

			int textLengthDelta = newLength - oldLength;

			// The changed span must be at least as long as the inserted text. For example, "abc"
			// to "abXbc": the end scan stops at index 1 and first is 2, so last becomes max(1, 2 +
			// 2 - 1) = 3.
			if ( textLengthDelta > 0 )
			{
				last = Math.Max( last, ( first + textLengthDelta - 1 ) );
			}
			else if ( textLengthDelta < 0 )
			{
				// After a deletion last may fall before first, as in "abbc" to "abc", where last
				// is 1 and first is 3. It is raised to first so the span is never reversed.
				last = Math.Max( last, first );
			}

			// Magnitude is the signed change in length: positive for inserts, negative for
			// deletes, and 0 for a replacement of equal length.
			return new TextChangeInfo( first, last, textLengthDelta );
		}

		#endregion GetChange

		#region Internal properties

		/// <summary>
		/// Gets or sets the end index of text changed.
		/// </summary>
		public int EndChangeIndex
		{
			get { return this.endChangeIndex;	}
			set { this.endChangeIndex = value; }
		}

		/// <summary>
		/// Gets the number of characters that were edited.
		/// </summary>
		public int Magnitude
		{
			get { return this.magnitude; }
		}

		/// <summary>
		/// Gets or sets the starting index of text that was changed.
		/// </summary>
		public int StartChangeIndex
		{
			get	{ return this.startChangeIndex;	}
			set { this.startChangeIndex = value;}
		}
		#endregion //Internal properties

		#region Private Variables
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int endChangeIndex;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int startChangeIndex;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int magnitude;
		#endregion //Private Variables
	}
}
