using System;
using System.Collections;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Contains a collection of <see cref="UnderlinedError"/> objects while using <see cref="SpellCheckingMode.AsYouType"/>
    /// </summary>
    /// <see cref="UltraSpellChecker.GetUnderlinedErrorAtCoordinate(Control, System.Drawing.Point)"/>
    /// <see cref="UnderlinedError"/>
    [DebuggerDisplay("Count = {InnerList.Count}")]
    public class UnderlinedErrorCollection : ReadOnlyCollectionBase
    {
        #region Constructors / Destructor
        /// <summary>
        /// Initializes a new <see cref="UnderlinedErrorCollection"/>
        /// </summary>
        public UnderlinedErrorCollection()
        { 
        }
        #endregion // Constructors / Destructor

        #region Methods

        /// <summary>
        /// Copies the entire contents to a one-dimensional <see cref="UnderlinedError"/> array, starting at the specified array index.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(UnderlinedError[] array, int index)
        {
            //we need to delegate this to the ICollection implementation
            //CopyTo(Array, int)
            ((ICollection)this).CopyTo(array, index);
        }

        /// <summary>
        /// Returns the index of the error underlined starting at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Index of the underlined error at the specified index. A negative number if there is no error starting at that index.</returns>
        public int GetUnderlinedErrorStartingAt(int index)
        {
            // The search key carries only a start index, which is all the comparer reads. A miss
            // returns the negative value produced by BinarySearch.
            return this.IndexOf(new UnderlinedError(null, new Error(null, index, null, ErrorType.Spelling)));
        }

        #region Internal Method

        /// <summary>
        /// The list is re-sorted by StartIndex after every add, which the binary search in IndexOf
        /// depends on. An error with the same start and end as an existing entry is dropped without
        /// notice.
        /// </summary>
        internal protected void Add(UnderlinedError underlinedError)
        {
            if (null == underlinedError)
                throw new ArgumentNullException("underlinedError");

            // Look for duplicates while iterating rather than using IList's Contains
            // because it's ReferenceEquals for value types.
            // Basically we want to see if there is already an underlined error for the exact same error so we don't add duplicates
            for (int i=0; i < this.InnerList.Count; i++)            
            {
                UnderlinedError obj = this[i];
                if (obj.Error.StartIndex == underlinedError.Error.StartIndex &&
                    obj.Error.EndIndex == underlinedError.Error.EndIndex)
                {
                    // We've found a duplicate, be out of here
                    return;
                }
            }

            this.InnerList.Add(underlinedError);

            this.InnerList.Sort(new UnderlinedError.UnderlineComparer());
        }

        internal protected void Clear()
        {
            this.InnerList.Clear();
        }

        internal protected bool Remove(UnderlinedError underlinedError)
        {
            // Matches by StartIndex, not by reference, so this removes whichever entry at that
            // start the search lands on.
            int index = this.IndexOf(underlinedError);

            if (index >= 0)
            {
                this.InnerList.RemoveAt(index);
                return true;
            }

            return false;
        }

        internal protected void RemoveAt(int index)
        {
            // Removing an entry leaves the rest in order, so no re-sort is needed.
            this.InnerList.RemoveAt(index);
        }

        /// <summary>
        /// Returns the index of the specified error.
        /// </summary>
        /// <param name="error"></param>
        /// <returns>Index of the error or a negative number if not in the collection.</returns>
        private int IndexOf(UnderlinedError error)
        {
            // Uses the same comparer the list is sorted with. When several entries share a start
            // index, any one of them may be returned.
            return this.InnerList.BinarySearch(error, new UnderlinedError.UnderlineComparer());
        }

        internal int IndexOf(Error error)
        {
            return this.IndexOf(new UnderlinedError(null, error));
        }
        #endregion Internal Method
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Returns the <see cref="UnderlinedError"/> at the specified index.
        /// </summary>
        public UnderlinedError this[int index]
        {
            get { return (UnderlinedError)this.InnerList[index]; }
        }

        #endregion // Properties
    }
}
